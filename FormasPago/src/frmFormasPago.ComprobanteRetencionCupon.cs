/*
 * Computes the withholding (retention) receipt for the current invoice, enables or disables
 * payment-method controls from the payment forms an agreement allows, checks the detail grid for
 * red-marked rows, builds the list of coupon prize articles for the promotions that apply, and
 * turns a fixed discount into a percentage. All of this runs on form-level state. It reads
 * dgDetalle, dtClientes, the promotions dataset and the promoMet helper, and it writes
 * valorTotalRetencion, dtDatosRetencion, dtArticulosCupon and several on-screen labels and text
 * boxes. Retention works in two passes: the grid lines are first summed into goods and service
 * bases, then each retention rule that matches the customer's flags is applied to those bases.
 */
using System;
using System.Data;
using System.Windows.Forms;
using LogicaNegociosPV.Proxy;
using System.Collections.Generic;
using modControles;
using System.Drawing;

namespace FormasPago
{
    public partial class frmFormasPago : Form
    {
        /// <summary>
        /// Sums the detail grid into four net bases (goods and services, each with and without IVA)
        /// plus the IVA on each taxed base. It then keeps the retention rules that match the
        /// customer's exporter and special-taxpayer flags. For each rule it builds a pending row
        /// for dtDatosRetencion and shows the amount on screen. The percentage labels are appended
        /// to with +=, not overwritten.
        /// </summary>
        private void CalcularComprobanteRetencion()
        {
            decimal TotalBienSinIVA = 0;
            decimal TotalBienConIVA = 0;
            decimal TotalServicioSinIVA = 0;
            decimal TotalServicioConIVA = 0;
            // These two hold IVA amounts, not net bases; the IVA-type retention rules further down
            // use them as their taxable base.
            decimal TotalBien_Iva = 0;
            decimal TotalServicio_Iva = 0;

            // Cleared on each call, so the total covers only this calculation; every rule branch
            // below adds its amount to it.
            valorTotalRetencion = 0;


            // DataRowCollection.Find needs a primary key. Setting it on codigo lets the grid loop
            // look up each article by code; without a key, Find throws.
            dtArticulosVirtualesRecargas.PrimaryKey = new DataColumn[] { dtArticulosVirtualesRecargas.Columns["codigo"] };
            // The returned table supplies the columns for the NewRow calls in the rule loop, and
            // it receives the pending retention rows added there.
            dtDatosRetencion = facturaPV.ObtenerDatosRetencion("", "top 0");

            // Only the exact string "1" marks a special taxpayer, and any other value, including
            // empty, counts as not special. Row 0 is read as the current customer, so dtClientes
            // must hold at least one row.
            if (dtClientes.Rows[0]["contribuyente_especial"].ToString() == "1")
                ClienteContrinuyenteEspecial = true;
            else
                ClienteContrinuyenteEspecial = false;
            dtClientesExportador = facturaPV.ObtenerClienteExportador(dtClientes.Rows[0]["numero_idcliente"].ToString(),
                                                                dtClientes.Rows[0]["tipo_idcliente"].ToString());
            
            // With no exporter record the customer is treated as a non-exporter. Otherwise the
            // first row's cda_exportador decides, and the cast requires it to be a boolean.
            if (dtClientesExportador.Rows.Count > 0)
            {
                ClienteExportador = (bool)dtClientesExportador.Rows[0]["cda_exportador"];
            }
            else
                ClienteExportador = false;

            // The two check boxes mirror the flag as a pair, so exactly one of them ends up
            // checked.
            if (ClienteExportador)
            {
                chxExportador.Checked = true;
                chxNoExportador.Checked = false;                
            }
            else
            {
                chxExportador.Checked = false;
                chxNoExportador.Checked= true;                
            }

            decimal VdCab=0, vdescProm = 0;


            // A line's net amount is vt minus the header discount and the promotion discount.
            // Lines found in the virtual/recharge table count as services and all others as goods.
            // Taxed lines also add IVA at rate IVA1. Example: a taxed good with vt 100, vdesccab
            // 5, vdescProm 5 and IVA1 12 adds 90 to TotalBienConIVA and 10.8 to TotalBien_Iva.
            foreach (DataGridViewRow dr in dgDetalle.Rows)
            {
                var articuloVirtualRecarga = dtArticulosVirtualesRecargas.Rows.Find(dr.Cells["codarticulo"].Value);
                // Both discounts are reset for each row, so a blank cell means zero instead of
                // carrying over the previous line's value.
                vdescProm = VdCab = 0;

                // Null and empty cells are skipped. Any other text must parse as a decimal in the
                // current culture, or Convert.ToDecimal throws.
                if (dr.Cells["vdesccab"].Value != null)
                    if (dr.Cells["vdesccab"].Value.ToString() != "")
                        VdCab = Convert.ToDecimal(dr.Cells["vdesccab"].Value.ToString());

                if (dr.Cells["vdescProm"].Value != null)
                    if (dr.Cells["vdescProm"].Value.ToString() != "")
                        vdescProm = Convert.ToDecimal(dr.Cells["vdescProm"].Value.ToString());


                if (articuloVirtualRecarga != null)
                {
                    // Only the exact value "S" counts as taxed; anything else, such as "N" or an
                    // empty string, goes to the untaxed total.
                    if (dr.Cells["iva"].Value.ToString().Equals("S"))
                    {
                        TotalServicioConIVA += Convert.ToDecimal(dr.Cells["vt"].Value.ToString()) - VdCab - vdescProm;
                        TotalServicio_Iva += ((Convert.ToDecimal(dr.Cells["vt"].Value.ToString()) - VdCab - vdescProm) * IVA1) / 100;
                    }
                    else
                        TotalServicioSinIVA += Convert.ToDecimal(dr.Cells["vt"].Value.ToString()) - VdCab - vdescProm;
                }
                else 
                {
                    if (dr.Cells["iva"].Value.ToString().Equals("S"))
                    {
                        TotalBienConIVA += Convert.ToDecimal(dr.Cells["vt"].Value.ToString()) - VdCab - vdescProm;
                        TotalBien_Iva += ((Convert.ToDecimal(dr.Cells["vt"].Value.ToString()) - VdCab - vdescProm) * IVA1) / 100;
                    }
                    else
                        TotalBienSinIVA += Convert.ToDecimal(dr.Cells["vt"].Value.ToString()) - VdCab- vdescProm;
                }
            }

            // bool.ToString yields True or False, which DataView filter syntax accepts as boolean
            // literals, so only the rules for this exporter and special-taxpayer combination
            // remain. The filter stays set on the shared table's default view after this method.
            dtGE_PAR_ComprobantesRetencion.DefaultView.RowFilter = "pcr_exportador=" + ClienteExportador.ToString() + " and pcr_contribuyente_especial=" + ClienteContrinuyenteEspecial.ToString();
            // ToTable copies the filtered rows, so the rule loop works on a snapshot and not on
            // the shared view.
            DataTable dtReglasRetencion = dtGE_PAR_ComprobantesRetencion.DefaultView.ToTable();

            // When no rule matches, no row is built, valorTotalRetencion stays at zero and
            // txtValorRet keeps its previous text.
            if (dtReglasRetencion.Rows.Count > 0)
            {
                DataRow dr;
                // Each rule takes one of four branches. pcr_tipo exactly "Bien" means goods, and
                // anything else is treated as a service. pcr_impuesto exactly "Fuente" means
                // source retention on the net base, and anything else means retention on the IVA
                // amount.
                foreach (DataRow regla in dtReglasRetencion.Rows)
                {
                    dr = dtDatosRetencion.NewRow();
                    dr["pcr_codigo"] = regla["pcr_codigo"];
                    dr["numero_idcliente"] = dtClientes.Rows[0]["numero_idcliente"].ToString();
                    dr["dr_comprobante_contable"] = regla["pcr_cuenta_contable"];
                    dr["dr_porcentaje_retencion"] = regla["pcr_porcentaje"];
                    dr["dr_tipo"] = regla["pcr_tipo"];
                    // Every new record starts as PENDIENTE; this method never sets any other
                    // status.
                    dr["dr_estado"] = "PENDIENTE";
                    dr["pcr_impuesto"] = regla["pcr_impuesto"];
                    decimal valorRetencion = 0;

                    if (regla["pcr_tipo"].ToString().Equals("Bien"))
                    {
                        if (regla["pcr_impuesto"].ToString().Equals("Fuente"))
                        {
                            lblfuenteBien.Text += regla["pcr_porcentaje"].ToString() + "%";
                            // Source retention on goods uses the taxed and untaxed net bases
                            // together, neither of which includes IVA.
                            dr["dr_base_imponible"] = (TotalBienSinIVA + TotalBienConIVA);

                            dr["dr_porcentaje_retencion"] = regla["pcr_porcentaje"].ToString();
                            // The percentage goes through Convert.ToDecimal, so a fractional
                            // value like "1.75" is accepted. For example,
                            // goods of 150 without IVA and 50 with IVA at 2% give 200 * 2 / 100 =
                            // 4.
                            valorRetencion = ((TotalBienSinIVA + TotalBienConIVA)
                                * Convert.ToDecimal(regla["pcr_porcentaje"].ToString())) / 100;
                            dr["dr_valor_retencion"] = valorRetencion;
                            // The text box shows four decimals, while the row keeps the unrounded
                            // value; rounding to two decimals happens only for the grand total at
                            // the end.
                            txtFuenteBien.Text = Math.Round(valorRetencion, 4).ToString();
                            valorTotalRetencion += valorRetencion;
                        }
                        else
                        {
                            // IVA retention on goods uses the IVA amount as its base. For example,
                            // TotalBien_Iva of 10.8 with a 30% rule gives 10.8 * 30 / 100 = 3.24.
                            lblivaBien.Text += regla["pcr_porcentaje"].ToString() + "%";
                            dr["dr_base_imponible"] = TotalBien_Iva;
                            dr["dr_porcentaje_retencion"] = regla["pcr_porcentaje"].ToString();
                            valorRetencion = (TotalBien_Iva
                                * Convert.ToDecimal(regla["pcr_porcentaje"].ToString())) / 100;
                            dr["dr_valor_retencion"] = valorRetencion;
                            txtIvaBien.Text = Math.Round(valorRetencion, 4).ToString();
                            valorTotalRetencion += valorRetencion;
                        }
                    }
                    else
                    {
                        if (regla["pcr_impuesto"].ToString().Equals("Fuente"))
                        {
                            // Any pcr_tipo other than "Bien" reaches this branch and is treated as
                            // a service rule. Its base is the service net total, taxed and untaxed
                            // together.
                            lblfuenteServicio.Text += regla["pcr_porcentaje"].ToString() + "%";
                            dr["dr_base_imponible"] = TotalServicioSinIVA + TotalServicioConIVA;
                            dr["dr_porcentaje_retencion"] = regla["pcr_porcentaje"].ToString();
                            valorRetencion = ((TotalServicioSinIVA + TotalServicioConIVA)
                                * Convert.ToDecimal(regla["pcr_porcentaje"].ToString())) / 100;
                            dr["dr_valor_retencion"] = valorRetencion;
                            txtServicioFuente.Text = Math.Round(valorRetencion, 4).ToString();
                            valorTotalRetencion += valorRetencion;
                        }
                        else
                        {
                            lblivaServicio.Text += regla["pcr_porcentaje"].ToString() + "%";
                            // The service IVA base is the summed IVA of taxed service lines. For
                            // example, 50 of taxed recharge at IVA1 12 gives 6, and a 100% rule
                            // then retains all 6.
                            dr["dr_base_imponible"] = TotalServicio_Iva;
                            dr["dr_porcentaje_retencion"] = regla["pcr_porcentaje"].ToString();
                            valorRetencion = (TotalServicio_Iva
                                * Convert.ToDecimal(regla["pcr_porcentaje"].ToString())) / 100;
                            dr["dr_valor_retencion"] = valorRetencion;
                            txtIvaServicio.Text = Math.Round(valorRetencion, 4).ToString();
                            valorTotalRetencion += valorRetencion;
                        }
                    }
                    // Rows with a zero or negative amount are not stored, but their amount was
                    // already added to valorTotalRetencion and shown on screen.
                    if (valorRetencion > Convert.ToDecimal(0))
                        dtDatosRetencion.Rows.Add(dr);
                }
                // Rounds the sum of unrounded amounts to two decimals. For example, 4 + 3.24 shows
                // 7.24, and three amounts of 0.3333 sum to 0.9999 and show as 1.00.
                txtValorRet.Text = Math.Round(valorTotalRetencion, 2).ToString();
            }
        }

        /// <summary>
        /// Disables the conditional payment-method controls first, then re-enables them from two
        /// sources: the agreement's settings and the abbreviations listed in dtform. When
        /// EsCalravex is set, the method returns at once and no control is touched.
        /// </summary>
        private void bloquearformas(DataTable dtform)
        {
            string idconv = "0";
            
            if (EsCalravex) return;

            // Disabling everything first means only the abbreviations found below can turn a
            // control back on, so repeated calls give the same result for the same input.
            pCheques.Enabled = false;
            pRetenciones.Enabled = false;
            pTarjetas.Enabled = false;
            chbRetencion.Enabled = false;

            // Corporate customers take the agreement id from the corporate combo and lose the
            // agreement panel, and other customers the reverse. SelectedValue must be non-null
            // here or ToString throws.
            if (esCorporativo)
            {
                pConvenio.Enabled = false;
                idconv = cboCorporativo.SelectedValue.ToString();
            }
            else
            {
                pCorporativo.Enabled = false;
                idconv = cboConvenios.SelectedValue.ToString();
            }

            pNotasCredito.Enabled = false;
            pBonos.Enabled = false;

            if (dtConvenios.Rows.Count > 0)
            {
                // Filtering a copy leaves dtConvenios' own default view untouched. The id is
                // concatenated unquoted into the filter, so it is parsed as a literal or
                // expression, not as a string.
                DataTable dtConvenio = dtConvenios.Copy(); dtConvenio.DefaultView.RowFilter = "id_convenio=" + idconv;
                dtConvenio = dtConvenio.DefaultView.ToTable();
                if (dtConvenio.Rows.Count > 0)
                {
                    // When an agreement allows all payment forms ("S"), the retention check box is
                    // enabled without consulting the per-agreement list of forms.
                    if (dtConvenio.Rows[0]["todas_formapago"].ToString().Equals("S"))
                        chbRetencion.Enabled = true;
                    else
                    {
                        if (dtformapconv.Rows.Count > 0)
                        {
                            DataTable dtFormasPagoConvenio = new DataTable();
                            dtFormasPagoConvenio = dtformapconv.Copy();
                            // The per-agreement list is filtered by the form's idConvCliente. A
                            // RET entry for that agreement enables the retention check box.
                            dtFormasPagoConvenio.DefaultView.RowFilter = "id_convenio=" + idConvCliente;
                            dtFormasPagoConvenio = dtFormasPagoConvenio.DefaultView.ToTable();
                            if (dtFormasPagoConvenio != null && dtFormasPagoConvenio.Rows.Count != 0)
                            {
                                for (int i = 0; i < dtFormasPagoConvenio.Rows.Count; i++)
                                {
                                    switch (dtFormasPagoConvenio.Rows[i]["abreviatura"].ToString())
                                    {
                                        case "RET":
                                            chbRetencion.Enabled = true;
                                            break;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // Each known abbreviation re-enables its own panel, and RET enables both the retention
            // panel and the check box. Unknown abbreviations are ignored. A null or empty table
            // leaves these controls disabled, apart from whatever the agreement check enabled.
            if (dtform != null && dtform.Rows.Count != 0)
            {
                for (int i = 0; i < dtform.Rows.Count; i++)
                {
                    switch (dtform.Rows[i]["abreviatura"].ToString())
                    {
                        case "CHQ": pCheques.Enabled = true; break;
                        case "RET": pRetenciones.Enabled = true;
                            chbRetencion.Enabled = true;
                            break;
                        case "TAR": pTarjetas.Enabled = true; break;
                        case "NCR": pNotasCredito.Enabled = true; break;
                        case "BON": pBonos.Enabled = true; break;
                    }
                }
            }
        }

        /// <summary>
        /// Returns false as soon as any grid row has a red back colour, and true otherwise,
        /// including for an empty grid. Only each row's DefaultCellStyle is checked, not the style
        /// of individual cells.
        /// </summary>
        private bool ExistenArticulosRojos()
        {
            bool aceptar = true;
            for (int i = 0; i < dgDetalle.Rows.Count; i++)
            {
                if (dgDetalle.Rows[i].DefaultCellStyle.BackColor == Color.Red)
                {
                    aceptar = false;
                    break;
                }
            }

            return aceptar;
        }

        /// <summary>
        /// Fills dtArticulosCupon with one row for each article or prize that a coupon could be
        /// issued for, covering every promotion id found in dtPremiosAux. Each promotion is handled
        /// by its TIPOREGISTROPRODUCTO: N, S and P match participating article codes, L matches
        /// class and line, and C and G are passed to promoMet helpers. Rows built here always get
        /// TieneCupon "N".
        /// </summary>
        private DataTable artConfirmarCupon(DataTable dtPremiosAux)
        {
            int I = 0;
            int I1;
            int I5;
            int i5;
            DataTable DatArt = new DataTable(); // Almacena los articulos participantes para la creacion de los cupones
            // This copy is filtered per promotion, so the view of the caller's table is left
            // alone. The dtPremiosAux parameter itself is reassigned inside the loop to the
            // promotion's header rows.
            DataTable dtPremiosAux2 = dtPremiosAux.Copy();
            DataTable dtPremiosAux1 = new DataTable();
            // A copy of the promotions table whose default view is filtered again for each id.
            DataTable dtpromPremios2 = dsTablasPromociones.Tables["PV_PROMOCIONES"].Copy();
            DataTable dtpromPremios;

            string _codigosLAS = "";

            List<string> idsPromociones = new List<string>();
            // Runs before promoMet.CodigosDetalle and LineasDetalle are read below; the L case
            // indexes LineasDetalle by grid row number.
            promoMet.ObtenerCodigosArticulosFacturacion(dgDetalle);
            promoMet.ObtenerIdPromociones_artConfirmarCupon(dtPremiosAux, idsPromociones);
            var cadena = "";

            if (idsPromociones.Count > 0)
            {

                // Joins the ids into a comma list for the participant lookup; for example, 4, 9
                // and 12 give "4,9,12".
                for (I = 0; I < idsPromociones.Count; I++)
                {
                    if (cadena == "")
                    {
                        cadena = idsPromociones[I];
                    }
                    else
                    {
                        cadena = cadena + "," + idsPromociones[I];
                    }
                }

                // The dataset is handed to promoMet before the participant lookup runs, and DtArt
                // and DtArtLinea are read only after that call.
                promoMet.dsTablasPromo = dsTablasPromociones;
                promoMet.ObtenerArticulosParticipantes(cadena);
                // The columns of dtArticulosCupon are prepared before any row is added.
                // arte_tipo_articulo is added later only when absent, so repeated calls do not try
                // to add it twice.
                promoMet.crearColumnasDTArticuloCupon(dtArticulosCupon);

                for (I = 0; I < idsPromociones.Count; I++)
                {

                    // Rows[0] below reads the first header row for this promotion id, so the
                    // filtered table must hold at least one row.
                    dtpromPremios2.DefaultView.RowFilter = "IDPROMOCIONES=" + idsPromociones[I];
                    dtpromPremios = dtpromPremios2.DefaultView.ToTable().Copy();
                    switch (dtpromPremios.Rows[0]["TIPOREGISTROPRODUCTO"].ToString())
                    {
                        case "N": //Todos los articulos
                        case "S"://EspecificaLineas
                        case "P"://EspecificaProductos
                            if (!dtArticulosCupon.Columns.Contains("arte_tipo_articulo"))
                                dtArticulosCupon.Columns.Add("arte_tipo_articulo"); // Controla si es descuento fijo aplicado a linea o a todas los articulos
                            promoMet.DtArt.DefaultView.RowFilter = "idPromociones=" + idsPromociones[I];
                            DatArt = promoMet.DtArt.DefaultView.ToTable().Copy();
                            dtpromPremios2.DefaultView.RowFilter = "idPromociones=" + idsPromociones[I];
                            dtPremiosAux = dtpromPremios2.DefaultView.ToTable().Copy();
                            dtPremiosAux2.DefaultView.RowFilter = "IdPromociones=" + idsPromociones[I];
                            dtPremiosAux1 = dtPremiosAux2.DefaultView.ToTable();

                            if (dtPremiosAux1.Rows.Count > 0)
                            {
                                // Keeps only the participating articles that appear on the
                                // invoice, using CodigosDetalle as an IN list. If any remain,
                                // ArticulosDefinidos builds the rows; otherwise each prize rule is
                                // expanded here.
                                DatArt.DefaultView.RowFilter = "codigo in(" + promoMet.CodigosDetalle + ")";
                                DatArt = DatArt.DefaultView.ToTable();
                                if (DatArt.Rows.Count > 0)
                                {
                                    promoMet.DtAux1 = DatArt;
                                    promoMet.ArticulosDefinidos(dtPremiosAux1, dtArticulosCupon, idsPromociones, I, dtPremiosAux, dgDetalle);
                                }
                                else
                                {
                                    for (I5 = 0; I5 < dtPremiosAux1.Rows.Count; I5++)
                                    {
                                        // A "V" prize is looked up as a special article, and
                                        // Rows[0] of that lookup is read. Any other type is looked
                                        // up as an ordinary prize, and each returned row becomes a
                                        // coupon row.
                                        if (dtPremiosAux1.Rows[I5]["TIPOARTICULO"].ToString() == "V")
                                        {
                                            // articulo especiales 
                                            DataTable dtPremiUnico = consultaPromociones.ObtenerPROMOCIONES_ARTICULOSPECIALES(dtPremiosAux1.Rows[I5]["CodigoArticulo"].ToString());
                                            // A percentage special article ("%") yields one row
                                            // per applicable article, named after that article.
                                            // When its arte_tipo_articulo is "F", a single row
                                            // named after the promotion is added instead and the
                                            // loop stops. A non-percentage special article yields
                                            // one row for the special article itself.
                                            if (dtPremiUnico.Rows[0]["UMEDIDA"].ToString() == "%")
                                            {
                                                if (DatArt.Rows.Count > 0)
                                                {
                                                    for (I1 = 0; I1 < DatArt.Rows.Count; I1++)
                                                    {
                                                        var rowe = dtArticulosCupon.NewRow();
                                                        rowe["idPromociones"] = idsPromociones[I];
                                                        rowe["tipoPremio"] = dtPremiosAux1.Rows[I5]["tipoArticulo"].ToString();
                                                        rowe["NombrePromocion"] = dtPremiosAux.Rows[0]["NOMBRE_PROMOCION"].ToString();
                                                        rowe["CodigoPremio"] = DatArt.Rows[I1]["codigo"].ToString();
                                                        rowe["NombrePremio"] = DatArt.Rows[I1]["descripcion"].ToString();
                                                        rowe["TieneCupon"] = "N";
                                                        if (dtPremiUnico.Rows[0]["arte_tipo_articulo"].ToString() == "F")
                                                        {
                                                            rowe["arte_tipo_articulo"] = "F";
                                                            rowe["NombrePremio"] = dtPremiosAux.Rows[0]["NOMBRE_PROMOCION"].ToString();
                                                            dtArticulosCupon.Rows.Add(rowe);
                                                            break;
                                                        }
                                                        dtArticulosCupon.Rows.Add(rowe);
                                                    }
                                                }
                                                else
                                                {
                                                    // The articles that receive the discount come from
                                                    // obtenerArticulosAplicarDescuento, using the
                                                    // promotion header row and the grid.
                                                    DatArt = promoMet.obtenerArticulosAplicarDescuento(dtPremiosAux.Rows[0], dgDetalle);
                                                    if (DatArt.Rows.Count > 0)
                                                    {
                                                        for (I1 = 0; I1 < DatArt.Rows.Count; I1++)
                                                        {
                                                            var rowe = dtArticulosCupon.NewRow();
                                                            rowe["idPromociones"] = idsPromociones[I];
                                                            rowe["tipoPremio"] = dtPremiosAux1.Rows[I5]["tipoArticulo"].ToString();
                                                            rowe["NombrePromocion"] = dtPremiosAux.Rows[0]["NOMBRE_PROMOCION"].ToString();
                                                            rowe["CodigoPremio"] = DatArt.Rows[I1]["codigo"].ToString();
                                                            rowe["NombrePremio"] = DatArt.Rows[I1]["descripcion"].ToString();
                                                            rowe["TieneCupon"] = "N";
                                                            if (dtPremiUnico.Rows[0]["arte_tipo_articulo"].ToString() == "F")
                                                            {
                                                                rowe["arte_tipo_articulo"] = "F";
                                                                rowe["NombrePremio"] = dtPremiosAux.Rows[0]["NOMBRE_PROMOCION"].ToString();
                                                                dtArticulosCupon.Rows.Add(rowe);
                                                                break;
                                                            }
                                                            dtArticulosCupon.Rows.Add(rowe);
                                                        }
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                var rowe = dtArticulosCupon.NewRow();
                                                rowe["idPromociones"] = idsPromociones[I];
                                                rowe["tipoPremio"] = dtPremiosAux1.Rows[I5]["tipoArticulo"].ToString();
                                                rowe["NombrePromocion"] = dtPremiosAux.Rows[0]["NOMBRE_PROMOCION"].ToString();
                                                rowe["CodigoPremio"] = dtPremiUnico.Rows[0]["codigo"].ToString();
                                                rowe["NombrePremio"] = dtPremiUnico.Rows[0]["descripcion"].ToString();
                                                rowe["TieneCupon"] = "N";
                                                dtArticulosCupon.Rows.Add(rowe);
                                            }
                                        }
                                        else
                                        {
                                            // Every row returned for the prize code becomes a
                                            // coupon row; an empty result adds nothing.
                                            var dtPremiUnico = consultaPromociones.ObtenerPROMOCIONES_ARTICULOS(dtPremiosAux1.Rows[I5]["CodigoArticulo"].ToString());
                                            for (I1 = 0; I1 < dtPremiUnico.Rows.Count; I1++)
                                            {
                                                var rowe = dtArticulosCupon.NewRow();
                                                rowe["idPromociones"] = idsPromociones[I];
                                                rowe["tipoPremio"] = dtPremiosAux1.Rows[I5]["tipoArticulo"].ToString();
                                                rowe["NombrePromocion"] = dtPremiosAux.Rows[0]["NOMBRE_PROMOCION"].ToString();
                                                rowe["CodigoPremio"] = dtPremiUnico.Rows[I1]["codigo"].ToString();
                                                rowe["NombrePremio"] = dtPremiUnico.Rows[I1]["descripcion"].ToString();
                                                rowe["TieneCupon"] = "N";
                                                dtArticulosCupon.Rows.Add(rowe);
                                            }
                                        }



                                    }
                                }
                            }

                            break;

                        case "C"://EspecificaCategorias
                            // Category promotions are handled entirely by the helper, which
                            // receives DatArt through DtAux1 holding whatever it has at this
                            // point.
                            promoMet.DtAux1 = DatArt;
                            promoMet.artConfirmarCuponCaseC(dtpromPremios2, dtPremiosAux, idsPromociones, dtPremiosAux1, dgDetalle, dtArticulosCupon, I, dtPremiosAux2);
                            break;
                        case "L"://EspecificaLineaClase
                            if (!dtArticulosCupon.Columns.Contains("arte_tipo_articulo"))
                                dtArticulosCupon.Columns.Add("arte_tipo_articulo"); // Controla si es descuento fijo aplicado a linea o a todas los articulos
                            // Line/class promotions read their participants from DtArtLinea
                            // instead of DtArt.
                            promoMet.DtArtLinea.DefaultView.RowFilter = "IDPROMOCIONES=" + idsPromociones[I];
                            DatArt = promoMet.DtArtLinea.DefaultView.ToTable();

                            dtpromPremios2.DefaultView.RowFilter = "IDPROMOCIONES=" + idsPromociones[I];
                            dtPremiosAux = dtpromPremios2.DefaultView.ToTable().Copy();
                            dtPremiosAux2.DefaultView.RowFilter = "IDPROMOCIONES=" + idsPromociones[I];
                            dtPremiosAux1 = dtPremiosAux2.DefaultView.ToTable().Copy();

                            if (dtPremiosAux1.Rows.Count > 0)
                            {

                                for (I1 = 0; I1 < dgDetalle.Rows.Count; I1++)
                                {

                                    if (_codigosLAS == "")
                                    {
                                        _codigosLAS = "(Clase=" + promoMet.LineasDetalle[I1, 1] + " and Linea=" + promoMet.LineasDetalle[I1, 2] + ")";
                                    }
                                    else
                                    {
                                        _codigosLAS = _codigosLAS + " or (Clase=" + promoMet.LineasDetalle[I1, 1] + " and Linea=" + promoMet.LineasDetalle[I1, 2] + ")";
                                    }


                                }
                                if (_codigosLAS != "")
                                {
                                    DatArt.DefaultView.RowFilter = _codigosLAS;
                                    DatArt = DatArt.DefaultView.ToTable();

                                    if (DatArt.Rows.Count > 0)
                                    {
                                        for (I5 = 0; I5 < dtPremiosAux1.Rows.Count; I5++)
                                        {
                                            if (dtPremiosAux1.Rows[I5]["TIPOARTICULO"].ToString() == "V")
                                            {
                                                // articulo especiales 
                                                DataTable dtPremiUnico = consultaPromociones.ObtenerPROMOCIONES_ARTICULOSPECIALES(dtPremiosAux1.Rows[I5]["CodigoArticulo"].ToString());


                                                if (dtPremiUnico.Rows[0]["UMEDIDA"].ToString() == "%")
                                                {
                                                    // The first grid row whose idClase and idLinea match
                                                    // any filtered DatArt row produces one coupon row.
                                                    // Setting I1 to the row count then ends the outer
                                                    // grid loop as well, so at most one row is added for
                                                    // each prize rule. With "F", that row is named after
                                                    // the promotion.
                                                    for (I1 = 0; I1 < dgDetalle.Rows.Count; I1++)
                                                    {
                                                        string codigoLinea = dgDetalle.Rows[I1].Cells["idClase"].Value.ToString();
                                                        string codigoSublinea = dgDetalle.Rows[I1].Cells["idLinea"].Value.ToString();
                                                        for (i5 = 0; i5 < DatArt.Rows.Count; i5++)
                                                        {

                                                            if (codigoLinea == DatArt.Rows[i5]["Clase"].ToString() && codigoSublinea == DatArt.Rows[i5]["Linea"].ToString())
                                                            {
                                                                var rowe = dtArticulosCupon.NewRow();
                                                                rowe["idPromociones"] = idsPromociones[I];
                                                                rowe["tipoPremio"] = dtPremiosAux1.Rows[I5]["tipoArticulo"].ToString();
                                                                rowe["NombrePromocion"] = dtPremiosAux.Rows[0]["NOMBRE_PROMOCION"].ToString();
                                                                rowe["CodigoPremio"] = dgDetalle.Rows[I1].Cells["codarticulo"].Value.ToString();
                                                                rowe["NombrePremio"] = dgDetalle.Rows[I1].Cells["Nombre"].Value.ToString();
                                                                rowe["TieneCupon"] = "N";
                                                                if (dtPremiUnico.Rows[0]["arte_tipo_articulo"].ToString() == "F")
                                                                {
                                                                    rowe["arte_tipo_articulo"] = "F";
                                                                    rowe["NombrePremio"] = dtPremiosAux.Rows[0]["NOMBRE_PROMOCION"].ToString();
                                                                    dtArticulosCupon.Rows.Add(rowe);

                                                                    I1 = dgDetalle.Rows.Count;
                                                                    break;

                                                                }
                                                                dtArticulosCupon.Rows.Add(rowe);
                                                                I1 = dgDetalle.Rows.Count;
                                                                break;
                                                            }

                                                        }



                                                    }
                                                }
                                                else
                                                {


                                                    var rowe = dtArticulosCupon.NewRow();
                                                    rowe["idPromociones"] = idsPromociones[I];
                                                    rowe["tipoPremio"] = dtPremiosAux1.Rows[I5]["tipoArticulo"].ToString();
                                                    rowe["NombrePromocion"] = dtPremiosAux.Rows[0]["NOMBRE_PROMOCION"].ToString();
                                                    rowe["CodigoPremio"] = dtPremiUnico.Rows[0]["codigo"].ToString();
                                                    rowe["NombrePremio"] = dtPremiUnico.Rows[0]["descripcion"].ToString();
                                                    rowe["TieneCupon"] = "N";
                                                    dtArticulosCupon.Rows.Add(rowe);
                                                }
                                            }
                                            else
                                            {
                                                // Only the first returned article is used, and
                                                // nothing is added when the lookup returns no rows.
                                                var dtPremiUnico = consultaPromociones.ObtenerPROMOCIONES_ARTICULOS(dtPremiosAux1.Rows[I5]["CodigoArticulo"].ToString());
                                                if (dtPremiUnico.Rows.Count > 0)
                                                {
                                                    var rowe = dtArticulosCupon.NewRow();
                                                    rowe["idPromociones"] = idsPromociones[I];
                                                    rowe["tipoPremio"] = dtPremiosAux1.Rows[I5]["tipoArticulo"].ToString();
                                                    rowe["NombrePromocion"] = dtPremiosAux.Rows[0]["NOMBRE_PROMOCION"].ToString();
                                                    rowe["CodigoPremio"] = dtPremiUnico.Rows[0]["codigo"].ToString();
                                                    rowe["NombrePremio"] = dtPremiUnico.Rows[0]["descripcion"].ToString();
                                                    rowe["TieneCupon"] = "N";
                                                    dtArticulosCupon.Rows.Add(rowe);
                                                }
                                            }
                                        }
                                    }
                                }
                            }

                            break;
                        case "G":
                            promoMet.artConfirmarCuponCaseG(idsPromociones, dtpromPremios2, dtPremiosAux, dtPremiosAux1, I, dgDetalle, dtArticulosCupon, dtPremiosAux2);
                            break;
                    }
                }

                // Returns the form's dtArticulosCupon field itself, not a copy, so the caller and
                // the form share the same table.
                return dtArticulosCupon;
            }
            else
                return new DataTable();
        }

        /// <summary>
        /// Expresses a fixed discount as a percentage of the invoice total; for example, 5 off an
        /// invoice of 200 gives 2.5. Rounding to 12 decimals keeps binary floating-point residue
        /// out of the string, so 1 of 3 gives 33.333333333333. The text uses the current culture's
        /// decimal separator. A zero invoice value yields infinity or NaN in double arithmetic
        /// rather than an exception.
        /// </summary>
        private string calcularPorcentajeDescuento(double valorFactura, double valorFijo)
        {
            double porcentaje = ((valorFijo * 100) / valorFactura);

            porcentaje= Math.Round(porcentaje, 12);

            return porcentaje.ToString();
        }
    }
}
