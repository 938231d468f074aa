/*
 * Sets up the payment-method part of the form: agreement (convenio) and corporate credit, card,
 * cheque and retention tabs, plus the frequent-medication check. CargarConvenios loads dtConvenios
 * and dtformapconv for the office, and LlenarConvenios, LlenarCorporativo, ValidarRestoFormasPago
 * and InactivarFormasPago then filter those shared tables to fill combos, remove tabs and enable
 * panels. cargararticulosconv must run before validararticulosconvenio, which marks non-qualifying
 * detail rows red. The card combos form a chain: LlenarTarjetas depends on the bank,
 * CargarTipoCredito on bank and card, and CargarPlazoTipoCredito on all three. Deferred terms come
 * from obtenerMesesPlazo, and mostrarOcultarcontrolesConvenios binds them to the plazo combo for
 * the active credit kind.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using LogicaNegociosPV.Proxy;
using Promociones;
using System.Xml.Serialization;
using modClientes;
using IngresoKardex;
using modControles;
using System.Net.NetworkInformation;


namespace FormasPago
{
    public partial class frmFormasPago : Form
    {
        #region METODOS FIRMA 
        /// <summary>
        /// Shows or hides the term controls for whichever credit kind is active and binds them to
        /// the term list. esCorporativo selects the corporate pair (lblPlazoC/cmbPlazoC) or the
        /// agreement pair (lblPlazo/cmbPlazo), and only that pair's visibility changes. One
        /// deferred flag is raised and the other is cleared. When estadoCont is false, both flags
        /// end up false, so hiding the controls also cancels any deferred payment. Because
        /// DisplayMember and ValueMember are both "Meses", the selected value is the formatted
        /// text, such as "3  Meses" or "Corriente", not a plain number.
        /// </summary>
        private void mostrarOcultarcontrolesConvenios(bool estadoCont, string codigoConv, string valorConCor)
        {
            if (esCorporativo)
            {
                esDifereidoCorporativo = true;
                esDifereidoConvenio = false;
                lblPlazoC.Visible = estadoCont;
                cmbPlazoC.Visible = estadoCont;
            }
            else
            {
                esDifereidoCorporativo = false;
                esDifereidoConvenio = true;
                lblPlazo.Visible = estadoCont;
                cmbPlazo.Visible = estadoCont;

            }
            if (estadoCont)
            {
                if (esCorporativo)
                {
                    cmbPlazoC.DataSource = obtenerMesesPlazo(codigoConv, valorConCor);
                    cmbPlazoC.DisplayMember = "Meses";
                    cmbPlazoC.ValueMember = "Meses";
                }
                else
                {
                    cmbPlazo.DataSource = obtenerMesesPlazo(codigoConv, valorConCor);
                    cmbPlazo.DisplayMember = "Meses";
                    cmbPlazo.ValueMember = "Meses";
                }
            }
            else
            {
                esDifereidoCorporativo = false;
                esDifereidoConvenio = false;
            }
        }
        /// <summary>
        /// Builds the term list for a deferred agreement from PA_PV_DiferidosConvenios, called with
        /// the agreement code and the amount as quoted literals. Each returned month count gets a
        /// unit suffix. The result always starts with a "[Seleccionar]" row and a "Corriente" row,
        /// followed by the procedure's rows in their original order. For example, procedure rows 1
        /// and 3 give "[Seleccionar]", "Corriente", "1  Mes", "3  Meses". The procedure's result
        /// must have a "Meses" column.
        /// </summary>
        private DataTable obtenerMesesPlazo(string codigoConv, string valorConvCor)
        {
            //modificci. convenios 
            DataTable respuestaMeses = new DataTable();
            DataTable tbl;
            tbl = new DataTable();
            // Both arguments go through LiteralSql, so quotes inside the code or the amount cannot
            // end the string literal in the exec text.
            tbl = facturaPV.EjecutarConsulta("exec [PA_PV_DiferidosConvenios] " + LiteralSql(codigoConv) + ", " + LiteralSql(valorConvCor) + "");
            respuestaMeses.Columns.Add("Meses");
            //2014/08/28 se modifico el formato de meses para colocar "Meses" o "Mes" caso 14877
            for (int i = 0; i < tbl.Rows.Count; i++)
            {
                DataRow newRow;
                newRow = respuestaMeses.NewRow();
                // Copying into a one-column table keeps only "Meses" and stores it as text, so the
                // suffix can be appended to the same cell later.
                newRow["Meses"] = tbl.Rows[i]["Meses"].ToString();
                respuestaMeses.Rows.Add(newRow);
            }
            
            if (respuestaMeses != null || respuestaMeses.Rows.Count != 0)
            {
                DataTable dtaux = respuestaMeses.Clone();
                for (int i = 0; i < respuestaMeses.Rows.Count; i++)
                {
                    // A Meses value that is not an integer makes int.Parse throw a
                    // FormatException, which stops the whole term load. Only the value 1 takes the
                    // singular "Mes".
                    if (int.Parse((respuestaMeses.Rows[i]["Meses"].ToString())) == 1)
                        respuestaMeses.Rows[i]["Meses"] = respuestaMeses.Rows[i]["Meses"].ToString() + "" + "  Mes";
                    else
                        respuestaMeses.Rows[i]["Meses"] = respuestaMeses.Rows[i]["Meses"].ToString() + "" + "  Meses";
                }
           //fin 2014/08/28 se modifico el formato de meses para colocar "Meses" o "Mes" caso 14877

                DataRow filaSeleccionar;
                // dtaux is an empty clone of respuestaMeses, so the two fixed rows are added first
                // and always sit at the top of the combo.
                filaSeleccionar = dtaux.NewRow();
                filaSeleccionar["Meses"] = "[Seleccionar]";
                dtaux.Rows.Add(filaSeleccionar);
                DataRow filaCorriente;
                filaCorriente = dtaux.NewRow();
                filaCorriente["Meses"] = "Corriente";
                dtaux.Rows.Add(filaCorriente);
                // The tables share a schema and have no primary key, so Merge appends the
                // formatted month rows after the two fixed rows instead of matching them.
                dtaux.Merge(respuestaMeses);
                return dtaux;
            }
            else
                return new DataTable();
        }
        /// <summary>
        /// Turns a value into a quoted SQL string literal: null becomes empty, the value is
        /// trimmed, and each single quote is doubled. For example, " O'Neil " becomes 'O''Neil' and
        /// null becomes ''.
        /// </summary>
        private static string LiteralSql(string valor)
        {
            return "'" + (valor ?? "").Trim().Replace("'", "''") + "'";
        }
        /// <summary>
        /// Enables the payment panels allowed for the current payment type formap and switches to
        /// its tab. When EsCalravex is set and EsCalravexProforma is not, retention, cheques and
        /// cards stay enabled whatever formap is. Otherwise, retention is allowed only if the
        /// proforma applies it and the client's agreement permits it. After that, every panel is
        /// disabled and only the one matching formap is re-enabled. The agreement's rules come from
        /// dtConvenios and dtformapconv, so CargarConvenios must have run first.
        /// </summary>
        private void InactivarFormasPago(string formap)
        {
            // Cheques start disabled. In the non-Calravex path, only the CHQ and TAR cases of the
            // switch below enable them again.
            pCheques.Enabled = false;
            
            //Si cliente tiene convenio de firma y es calravex. 
            //Aplicaran ret, chk, tar SIEMPRE.
            if (EsCalravex && !EsCalravexProforma)
            {   
                pRetenciones.Enabled = true;
                pCheques.Enabled = true;
                pTarjetas.Enabled = true;
                chbRetencion.Enabled = true;
            }
            else
            {
                // verificamos si la forma de pago actual de los convenios esta
                // en la lista de formas de pago no activas de la sucursal
                bool todasFP = false;
                // todasFP becomes true when the client's agreement row (idConvCliente) has
                // todas_formapago = "S", or when the agreement's own payment-type list includes
                // RET. Only the first matching agreement row is checked.
                if (dtConvenios.Rows.Count > 0)
                {
                    DataTable dtConvenio = dtConvenios.Copy();
                    dtConvenio.DefaultView.RowFilter = "id_convenio=" + idConvCliente + "";
                    dtConvenio = dtConvenio.DefaultView.ToTable();
                    if (dtConvenio.Rows.Count > 0)
                    {
                        //verificamos si el convenio tiene por defecto todas las formas de pago
                        if (dtConvenio.Rows[0]["todas_formapago"].ToString().Equals("S"))
                            todasFP = true;
                        else
                        {
                            //for para agregar la nueva lista
                            if (dtformapconv.Rows.Count > 0)
                            {
                                DataTable dtfpconv = new DataTable();
                                dtfpconv = dtformapconv.Copy();
                                dtfpconv.DefaultView.RowFilter = "id_convenio=" + idConvCliente + "";
                                dtfpconv = dtfpconv.DefaultView.ToTable();
                                if (dtfpconv != null && dtfpconv.Rows.Count > 0)
                                {
                                    for (int j = 0; j < dtfpconv.Rows.Count; j++)
                                    {
                                        // Only the RET abbreviation matters here. Other payment
                                        // types in the agreement's list leave todasFP unchanged.
                                        switch (dtfpconv.Rows[j]["abreviatura"].ToString())
                                        {
                                            case "RET":
                                                todasFP = true;
                                                break;
                                        }
                                    }
                                }
                            }
                            //fin for
                        }
                    }
                }
                //fin if verificamos

                if (aplicaretencionProforma && todasFP)
                {
                    pRetenciones.Enabled = true;
                    chbRetencion.Checked = true;
                }
                else
                {
                    // When retention is turned off, the retention amount in txtValorRet is added
                    // back to the corporate or agreement amount and rounded to two decimals, for
                    // example 50.00 + 1.12 = 51.12. Convert.ToDecimal throws if either text box is
                    // empty or not numeric. The add-back only happens while pcredito is enabled.
                    if (esCorporativo && pcredito.Enabled)//convenios difereiods
                        txtValorCorporativo.Text = Math.Round(Convert.ToDecimal(txtValorCorporativo.Text) + Convert.ToDecimal(txtValorRet.Text), 2).ToString();
                    else if (esConvenio && pcredito.Enabled)
                        txtValorConv.Text = Math.Round(Convert.ToDecimal(txtValorConv.Text) + Convert.ToDecimal(txtValorRet.Text), 2).ToString();
                    
                    pRetenciones.Enabled = false;
                    chbRetencion.Checked = false;
                }
                //se deshabilitaba retenciones, forma de pago es CHQ o TAR.
                //Experimental: activamos retenciones en cheque y tarjeta.
                if (formap.Equals("CHQ") || formap.Equals("TAR"))
                {
                    if (aplicaretencionProforma)
                    {
                        pRetenciones.Enabled = true;
                        chbRetencion.Checked = true;
                    }
                    else
                    {
                        pRetenciones.Enabled = false;
                        chbRetencion.Checked = false;
                    }
                }
                /* fin experimental */
                pTarjetas.Enabled = false;
                // The retention checkbox is locked in every non-Calravex case, so its checked
                // state can only come from the code above.
                chbRetencion.Enabled = false;
                pConvenio.Enabled = false;
                pCorporativo.Enabled = false;
                pNotasCredito.Enabled = false;
                pBonos.Enabled = false;
                // A formap outside these cases leaves every panel disabled, including cheques, and
                // keeps the current tab.
                switch (formap)
                {
                    case "CHQ":
                        pCheques.Enabled = true;
                        pTarjetas.Enabled = true;
                        tabFormasPago.SelectedTab = tabCheques;
                        break;
                    case "TAR":
                        pCheques.Enabled = true;
                        pTarjetas.Enabled = true;
                        tabFormasPago.SelectedTab = tabtarcredito;
                        break;
                    case "COV":// CONVENIOS
                        pConvenio.Enabled = true;
                        tabFormasPago.SelectedTab = tabConvenio;
                        break;
                    case "CONV"://para 2 variedad del convenio del tipo creditos
                        pConvenio.Enabled = true;
                        tabFormasPago.SelectedTab = tabConvenio;
                        break;
                    case "CORP":
                        pCorporativo.Enabled = true;
                        tabFormasPago.SelectedTab = tabCorporativo;
                        break;
                }
            }
            
        }

        /// <summary>
        /// Loads, by agreement id, the frequent-medication items, allowed articles, promotions and
        /// allowed segments, plus the level tables. validararticulosconvenio reads these fields, so
        /// this method must run first whenever the agreement changes.
        /// </summary>
        private void cargararticulosconv(long idconvenio)
        {
            dtartmfconvenio = consultasGenerales.ObtenerConvenioMF(idconvenio);
            dtartconvenio = consultasGenerales.ObtenerConvenioArticulos(idconvenio);
            dtartconveniopromo = consultasGenerales.ObtenerConvenioPromocion(idconvenio);
            dtsegconvenio = consultasGenerales.ObtenerConvenioSegmentos(idconvenio); 
            dtNiveles = consultasGenerales.ObtenerTblNiveles();
            dtNIVELESARTICULOS = consultasGenerales.ObtenerTblNivelesTopO();
        }

        /// <summary>
        /// Checks that every detail line may be sold under the loaded agreement. Lines that fail
        /// get a red background, which also acts as the marker between the checks. With no segments
        /// and no article list, everything passes. With only an article list, any line whose
        /// codarticulo is not in it fails. With segments, a line must fall under one of the segment
        /// levels. A line that fails the segment check can still pass if its article is in the
        /// article list.
        /// </summary>
        private bool validararticulosconvenio()
        {
            bool respuesta = true;
            //VALIDACION CON NIVELES
            string cod_articulos = "";
            if (dtsegconvenio == null || dtsegconvenio.Rows.Count == 0)
            {
                if (dtartconvenio == null || dtartconvenio.Rows.Count == 0) { return respuesta; }
                else
                {
                    cod_articulos = "";
                    if (dtartconvenio != null && dtartconvenio.Rows.Count != 0)
                    {
                        for (int i = 0; i < dgDetalle.Rows.Count; i++)
                        {
                            // The articulo is matched against the cod_articulos column through a
                            // Select expression, and a missing codarticulo cell value throws here.
                            cod_articulos = "" + dgDetalle.Rows[i].Cells["codarticulo"].Value.ToString();
                            if (dtartconvenio.Select("cod_articulos='" + cod_articulos + "'").Length == 0)
                            {
                                respuesta = false;
                                dgDetalle.Rows[i].DefaultCellStyle.BackColor = Color.Red;
                            }
                        }
                    }
                    return respuesta;
                }
            }
            else
            {
                if (dtsegconvenio != null && dtsegconvenio.Rows.Count != 0)
                {
                    int i = 0;
                    int j = 0;
                    DataTable dtaux = new DataTable();
                    for (i = 0; i < dtsegconvenio.Rows.Count; i++)
                    {
                        // The column name is built from the segment's depth. For example,
                        // profundidad 2 and nivel 15 give the filter "cod_nivel2=15", which
                        // selects every level row under that node.
                        dtNiveles.DefaultView.RowFilter = "cod_nivel" + dtsegconvenio.Rows[i]["profundidad"].ToString() + "=" + dtsegconvenio.Rows[i]["nivel"].ToString();
                        dtaux = dtNiveles.DefaultView.ToTable().Copy();
                        for (j = 0; j < dtaux.Rows.Count; j++)
                        {
                            // The matching level rows are appended to the field table
                            // dtNIVELESARTICULOS, which is not cleared here, so rows from earlier
                            // calls stay in it.
                            dtNIVELESARTICULOS.ImportRow(dtaux.Rows[j]);
                        }
                    }
                    for (i = 0; i < dgDetalle.Rows.Count; i++)
                    {
                        // A detail line passes the segment check when its cod_nivel matches
                        // cod_nivel_segmento in any of the collected rows.
                        dtNIVELESARTICULOS.DefaultView.RowFilter = "cod_nivel_segmento =" + dgDetalle.Rows[i].Cells["cod_nivel"].Value.ToString();
                        if (dtNIVELESARTICULOS.DefaultView.ToTable().Rows.Count == 0)
                        {
                            respuesta = false;
                            dgDetalle.Rows[i].DefaultCellStyle.BackColor = Color.Red;
                        }
                    }
                    if (dtartconvenio == null || dtartconvenio.Rows.Count == 0) { return respuesta; }
                    else
                    {
                        cod_articulos = "";
                        if (dtartconvenio != null && dtartconvenio.Rows.Count != 0)
                        {
                            for (int ix = 0; ix < dgDetalle.Rows.Count; ix++)
                            {
                                // This pass revisits only the red lines. Those whose article is in
                                // the agreement's list turn white, so the article list can
                                // override a failed segment check.
                                if (dgDetalle.Rows[ix].DefaultCellStyle.BackColor == Color.Red)
                                {
                                    cod_articulos = "" + dgDetalle.Rows[ix].Cells["codarticulo"].Value.ToString();
                                    if (dtartconvenio.Select("cod_articulos='" + cod_articulos + "'").Length == 0)
                                    {
                                        dgDetalle.Rows[ix].DefaultCellStyle.BackColor = Color.Red;
                                    }
                                    else
                                    {
                                        dgDetalle.Rows[ix].DefaultCellStyle.BackColor = Color.White;
                                    }
                                }
                            }
                            // The final answer comes from ExistenArticulosRojos after this
                            // recoloring, not from the segment pass above.
                            respuesta = ExistenArticulosRojos();
                        }
                        return respuesta;
                    }

                }
                else return respuesta;
            }

        }

        /// <summary>
        /// Loads the office's agreements and the payment-type table. The Llenar methods,
        /// ValidarRestoFormasPago and InactivarFormasPago read dtConvenios.Rows without a null
        /// check, so this must run before them.
        /// </summary>
        private void CargarConvenios()
        {
            dtConvenios = consultasGenerales.ObtenerConvenios(strOficina);
            dtformapconv = facturaPV.ObtenerFormaPago(strOficina);
        }

        /// <summary>
        /// Fills the agreement combo and returns the listed agreement ids joined by "','". For
        /// example, ids 4, 7 and 9 give 4','7','9, and no rows give an empty string. If no
        /// agreement is left after filtering, the agreement tab is removed.
        /// </summary>
        private string LlenarConvenios()
        {
            DataTable dtConveniosFiltrados = null;
            string id_convenios = "";

            if (dtConvenios.Rows.Count > 0)
            {
                // When autorizarprof is true, no filter is set here, and the view's current
                // RowFilter is used as it stands.
                if (!autorizarprof)
                    dtConvenios.DefaultView.RowFilter = "(id_convenio is not null or todas_oficina = 'S') and tipo='FORMA PAGO'  and estadoOficina='ACTIVO' and tipoConvenio <> 'CORPORATIVO'";
                dtConveniosFiltrados = dtConvenios.DefaultView.ToTable().Copy();
                if (esRecetaElectronica)
                {
                    // With an electronic prescription, only agreements whose id_institucion equals
                    // rucRecetaElectronica are kept.
                    dtConveniosFiltrados.DefaultView.RowFilter = "id_institucion='"+rucRecetaElectronica+"'";
                    dtConveniosFiltrados = dtConveniosFiltrados.DefaultView.ToTable();
                }
                dtConveniosFiltrados.DefaultView.Sort = "NOMBRE_CONVENIO ASC";
                cboConvenios.DataSource = dtConveniosFiltrados.DefaultView.ToTable().Copy();
                cboConvenios.DisplayMember = "NOMBRE_CONVENIO";
                cboConvenios.ValueMember = "ID_CONVENIO";
                // Binding a data source selects the first item, so the index is reset to force an
                // explicit choice.
                cboConvenios.SelectedIndex = -1;
                foreach (DataRow dr in dtConveniosFiltrados.Rows)
                {
                    if (id_convenios.Equals(""))
                        id_convenios = dr["id_convenio"].ToString();
                    else id_convenios = id_convenios + "','" + dr["id_convenio"];

                }
                if (dtConveniosFiltrados.Rows.Count == 0)
                    tabFormasPago.TabPages.Remove(tabConvenio);
                
                // The shared view's filter is cleared so later readers of dtConvenios see every
                // row.
                dtConvenios.DefaultView.RowFilter = "";
            }
            else
                MessageBox.Show("No existen datos de los convenios...", "Información!!!", MessageBoxButtons.OK, MessageBoxIcon.Information);
            
            return id_convenios;
        }

        /// <summary>
        /// Same pattern as LlenarConvenios, but for corporate agreements only and bound to
        /// cboCorporativo. It returns the ids in the same "','" joined form and removes the
        /// corporate tab when none qualify. This method does not clear dtConvenios' view filter
        /// afterwards.
        /// </summary>
        private string LlenarCorporativo()
        {
            DataTable dtConveniosFiltrados = null;
            string id_convenios = "";

            if (dtConvenios.Rows.Count > 0)
            {
                dtConvenios.DefaultView.RowFilter = "(id_convenio is not null or todas_oficina = 'S') and tipo='FORMA PAGO'  and estadoOficina='ACTIVO' and tipoConvenio='CORPORATIVO'";
                dtConveniosFiltrados = dtConvenios.DefaultView.ToTable().Copy();
                dtConveniosFiltrados.DefaultView.Sort = "NOMBRE_CONVENIO ASC";
                cboCorporativo.DataSource = dtConveniosFiltrados.DefaultView.ToTable().Copy();
                cboCorporativo.DisplayMember = "NOMBRE_CONVENIO";
                cboCorporativo.ValueMember = "ID_CONVENIO";
                cboCorporativo.SelectedIndex = -1;
                foreach (DataRow dr in dtConveniosFiltrados.Rows)
                {
                    if (id_convenios.Equals(""))
                        id_convenios = dr["id_convenio"].ToString();
                    else id_convenios = id_convenios + "','" + dr["id_convenio"];
                }
                if (dtConveniosFiltrados.Rows.Count == 0)
                    tabFormasPago.TabPages.Remove(tabCorporativo);
            }
            else
                MessageBox.Show(this,"No existen datos de los créditos corporativos...", "Información!!!", MessageBoxButtons.OK, MessageBoxIcon.Information);
            return id_convenios;

        }

        /// <summary>
        /// Loads the active cards issued by the bank selected in cboBancoTar, limited to cards that
        /// appear as a Financiadora in the payment-frequency view. It uses a local FacturacionPV
        /// rather than the form's facturaPV. With no bank selected, SelectedValue is null and the
        /// ToString call throws.
        /// </summary>
        private void LlenarTarjetas()
        {
            LogicaNegociosPV.Proxy.FacturacionPV facturaPV = new LogicaNegociosPV.Proxy.FacturacionPV(strUbicacionLogicaNegocios, objConexion);
            DataTable dtTipoTarjeta = null;
            string consulta = "select distinct t.*,banco_emisor from tbl_tarjetas t (nolock) inner join vtc_Frecuencia_Pago fp (nolock) on t.tarjeta=fp.Financiadora  where Banco_Emisor='" + cboBancoTar.SelectedValue.ToString().Replace("'", "''") + "' and Estado='A' ";
            dtTipoTarjeta = facturaPV.EjecutarConsulta(consulta);
            cboTarjeta.DataSource = dtTipoTarjeta;
            cboTarjeta.DisplayMember = "nombre";
            cboTarjeta.ValueMember = "tarjeta";
        }

        /// <summary>
        /// Loads the credit types for the selected bank and card. When aplicret is true, the combo
        /// is rebound only for card "21". For other cards, dtTipoCredito is refreshed but the combo
        /// keeps its previous list. Without both selections, the combo is bound to null and
        /// cleared.
        /// </summary>
        private void CargarTipoCredito()
        {
            if (cboTarjeta.SelectedValue != null && cboBancoTar.SelectedValue != null)
            {
                dtTipoCredito = consultasGenerales.ObtenerComboTipoCredito(cboTarjeta.SelectedValue.ToString(), cboBancoTar.SelectedValue.ToString());
                if (aplicret)
                {
                    if (cboTarjeta.SelectedValue.ToString().Equals("21"))
                    {

                        cbotipocredito.DataSource = dtTipoCredito;
                        cbotipocredito.DisplayMember = "descripcion";
                        cbotipocredito.ValueMember = "codigo_medianet";

                        if (dtTipoCredito.Rows.Count == 0)
                            MessageBox.Show("No existen tipos de crédito para la tarjeta seleccionada.", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
                else
                {
                    cbotipocredito.DataSource = dtTipoCredito;
                    cbotipocredito.DisplayMember = "descripcion";
                    cbotipocredito.ValueMember = "codigo_medianet";

                    if (dtTipoCredito.Rows.Count == 0)
                        MessageBox.Show("No existen tipos de crédito para la tarjeta seleccionada.", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            else
            {
                dtTipoCredito = null;
                cbotipocredito.DataSource = dtTipoCredito;
                cbotipocredito.DisplayMember = "descripcion";
                cbotipocredito.ValueMember = "codigo_medianet";
            }
        }

        /// <summary>
        /// Fills cboplazo with term values generated from each plan row. The values run from Inicio
        /// to Limite in steps of Peridocidad; for example, Inicio 3, Limite 12 and Peridocidad 3
        /// give 3, 6, 9, 12. Rows from several plans are appended one after another, and
        /// plazoCredito ends up reflecting the last row. A zero in any of the three values skips
        /// generation and sets plazoCredito to "0", which also avoids a loop with a zero step.
        /// cboBancoTar must have a selection even though the guard does not test it.
        /// </summary>
        private void CargarPlazoTipoCredito()
        {
            if (cbotipocredito.SelectedValue != null && cboTarjeta.SelectedValue != null)
            {
                dtPlazoTipoCredito = consultasGenerales.ObtenerPlazoTipoCredito(cboBancoTar.SelectedValue.ToString(),
                                            cboTarjeta.SelectedValue.ToString(), cbotipocredito.SelectedValue.ToString());
                if (cboplazo != null)
                {
                    cboplazo.Items.Clear();
                    foreach (DataRow dr in dtPlazoTipoCredito.Rows)
                    {
                        Int32 inicio = Convert.ToInt32(dr["Inicio"].ToString());
                        Int32 limite = Convert.ToInt32(dr["Limite"].ToString());
                        Int32 periodo = Convert.ToInt32(dr["Peridocidad"].ToString());
                        if (inicio != 0 && limite != 0 && periodo != 0)
                        {
                            for (int i = inicio; i <= limite; i += periodo)
                                cboplazo.Items.Add(i);
                            // Adding items does not select one, so plazoCredito takes whatever
                            // text the combo shows at this point.
                            plazoCredito = cboplazo.Text;
                        }
                        else
                            plazoCredito = "0";
                    }
                }
                if (dtPlazoTipoCredito.Rows.Count == 0)
                    MessageBox.Show("No existen Plazos para el crédito seleccionado", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);

            }
            else
            {
                dtPlazoTipoCredito = null;
                cboplazo.Items.Clear();
            }
        }

        /// <summary>
        /// Removes the cheque tab when no dtConvenios row has abbreviation CHQ, and the retention
        /// tab when none has RET. The shared view keeps the RET filter afterwards.
        /// </summary>
        private void ValidarRestoFormasPago()
        {
            DataTable dtConveniosFiltrados = null;
            if (dtConvenios.Rows.Count > 0)
            {
                dtConvenios.DefaultView.RowFilter = "abreviatura = 'CHQ'";
                dtConveniosFiltrados = dtConvenios.DefaultView.ToTable();
                if (dtConveniosFiltrados.Rows.Count == 0)
                    tabFormasPago.TabPages.Remove(tabCheques);

                dtConvenios.DefaultView.RowFilter = "abreviatura = 'RET'";
                dtConveniosFiltrados = dtConvenios.DefaultView.ToTable();
                if (dtConveniosFiltrados.Rows.Count == 0)
                    tabFormasPago.TabPages.Remove(tabRetenciones);
            }
        }

        /// <summary>
        /// Runs only when an assigned product has es_mf='S'. It first tests whether the server
        /// reaches the head-office host: the address is read from the first row of the tables
        /// lookup and pinged with a 2500 ms timeout. existe_conexion_mf becomes "SI" only on a
        /// Success reply; an empty address, a missing lookup or any exception leaves it at "ERROR".
        /// It then opens the doctor dialog in frequent or generic mode, flags consent-class
        /// products, and asks whether the client wants frequent medication.
        /// </summary>
        private void verificarMedicacionFrecuente()
        {
            if (dtProductosAsignados.Select("es_mf='S'").Length > 0)
            {
                MedicacionFrecuente.frm_ArticulosDisponibles mf = new MedicacionFrecuente.frm_ArticulosDisponibles();
                try
                {
                    existe_conexion_mf = "ERROR";
                    Ping objetoping = new Ping();
                    DataTable tablaTablas = consultasGenerales.ObtenerTablaTablas();
                    if (tablaTablas != null && tablaTablas.Rows.Count != 0)
                    {
                        string ip = tablaTablas.Rows[0]["tabladescripcion"].ToString();
                        if (!ip.Equals(""))
                        {
                            PingReply respuestaping = objetoping.Send(ip, 2500);
                            string respuesta = respuestaping.Status.ToString();
                            if (respuesta.Equals("Success"))
                                existe_conexion_mf = "SI";
                            else
                                existe_conexion_mf = "ERROR";
                        }
                        else
                        {
                            // These messages read row 0 of dtBaseConsFinal, so that table must
                            // already have a row; in these cases existe_conexion_mf stays
                            // "ERROR".
                            MessageBox.Show("Error la Ip se Encuentra Vacia en la Base de Datos\n"+
                                            "Comuníquese con Soporte Técnico " + dtBaseConsFinal.Rows[0]["bcf_extensiones"].ToString(), "Alerta");
                        }
                    }
                    else
                    {
                        MessageBox.Show("Error al Sacar la Ip de la Matriz de la Base de Datos\n"+
                                        "Comuníquese con Soporte Técnico "+dtBaseConsFinal.Rows[0]["bcf_extensiones"].ToString(), "Alerta");
                    }
                }
                catch
                {
                    existe_conexion_mf = "ERROR";
                }
                frmMedico med = new frmMedico(dtProductosAsignados, dgDetalle, dtClientes, null, null, strUbicacionLogicaNegocios, 
                                                objConexion, strUbicacionSistema, strUsuario, strOficina, strSucursal, strNombreOficina,
                                                strNombreSucursal, strCompania, strIdBodega, strCentroCosto, strCaja, 
                                                strNombreUsuario, ConfiguracionGeneral.Usu, ConfiguracionGeneral.Clave, strListaPrecio,
                                                strMoneda, ipServidorFarmacia);
                // With a connection, the dialog runs as "MED. FRECUENTE", and declining it closes
                // this form. Without one, it runs as "GENERICO" and the frequent-medication
                // acceptance is not taken from the dialog.
                if (existe_conexion_mf.Equals("SI"))//si existe conexion desde servidor a matriz
                {
                    med.TipoMedico = "MED. FRECUENTE";
                    med.ShowDialog();
                    DtMedicoMF = med.DtResultado;
                    AceptaMF = med.Aceptar;
                    if (!AceptaMF)
                        this.Close();
                }
                else//no existe conexion desde el servidor a matriz
                {
                    med.TipoMedico = "GENERICO";
                    med.ShowDialog();
                    DtMedicoMF = med.DtResultado;
                    aceptaMF = false;
                }
                DataTable dt = dtProductosAsignados.Copy();
                string lab = "";
                // Builds a quoted class list for an IN filter. For example, classes A and B give
                // 'A','B'. An empty list becomes '' so the filter expression stays valid and
                // matches no rows.
                foreach (DataRow dr in dtLaboratorioConsentimiento.Rows)
                    lab = (lab == "" ? "'" + dr["clase"].ToString() + "'" : lab + ",'" + dr["clase"].ToString() + "'");
                if (lab == "")
                    lab = "''";
                dt.DefaultView.RowFilter = "clase in (" + lab + ")";//de una vez traemos filtrado los novartis
                if (dt.DefaultView.ToTable().Rows.Count > 0)
                    productosNovartis = true;
                else
                    productosNovartis = false;
                DialogResult resultado = MessageBox.Show( "\nExiste Artículos de Medicación Frecuente" +
                                                        "\nCliente desea Medicación Frecuente.....!!!!", "INFORMACIÓN", MessageBoxButtons.YesNo, 
                                                        MessageBoxIcon.Information);
                // Answering Yes marks frequent medication as accepted and starts the consent flow
                // for the client's ID. Answering No marks the first doctor row as GENERICO, which
                // requires DtResultado to be non-null.
                if (resultado.ToString().Trim().Equals("Yes"))
                {
                    AceptaMF = true;
                    ConsentimientoNovartis(cedulaCliente);
                }
                else
                {
                    AceptaMF = false;
                    if (DtMedicoMF.Rows.Count > 0)
                        DtMedicoMF.Rows[0]["TIPOMEDICO"] = "GENERICO";
                }
            }
        }

        /// <summary>
        /// Opens manual cheque authorization. The bank list is reloaded, and the RUC and name
        /// fields are locked while the authorization code field is cleared for input. The RUC is
        /// taken from the first client row, so dtClientes must contain at least one row.
        /// </summary>
        private void manualcheque()
        {
            this.pchequeaut.Enabled = true;
            cargarBancos();
            txtRucChq.ReadOnly = true;
            txtNomChq.ReadOnly = true;
            txtAutorizacionChq.ReadOnly = false;
            txtAutorizacionChq.Text = "";
            txtRucChq.Text = dtClientes.Rows[0]["numero_idcliente"].ToString();
        }
        #endregion 
    }
}
