/*
 * Builds the promotion redemption tables for a sale and recomputes discounted totals and list
 * prices for the invoice grid dgDetalle. The first method walks the promotion product list,
 * matches each SKU to a grid article, and sorts the results into redeemed rows, bonus-return rows
 * and a per-product detail table, which it stores in form fields. CalcularDescuentos reapplies
 * item discounts and the initial quote percentage through clsDistrDesc, refreshes the total text
 * boxes, then calls calcularTarjetas. calcularTarjetas loads list and quote prices, overlays them,
 * and passes them through asignarporcentajes, which adds a percentage and caps each price at a
 * grid value. All methods read shared form fields, so the grid and quote state must be loaded
 * before they run.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using FormasPago.Clases;
using FormasPago;
using LogicaNegociosPV.Proxy;
using Generales;
using modControles;
using modClientes;
using Promociones;

namespace FormasPago
{
    public partial class frmClienteEfectivo : Form
    {
        #region Ventas Pfizer

        /// <summary>
        /// Reads the second table of the promotion dataset and, for each product that matches a
        /// grid article, writes a detail row and either a redemption row or a bonus-return row.
        /// Redemption happens only when canjear is exactly "SI" and stock covers both bonus and
        /// purchase. Any other value, or short stock, sends a positive bonus to the return table
        /// instead. The result dataset and both bonus table fields are replaced on every call.
        /// </summary>
        private void VentasPfizer(string canjear)
        {
            DataTable dtProductosMFPfizer = null;
            DataTable dtProductosMFPfizerDevBon = null;

            // Grid articles joined with assigned products. Each row carries codigo_convenio, which
            // is matched against the promotion SKU, and codigo_producto, which is used to find the
            // billing article.
            DataTable dtInProductos = general.cargarDTArticulosMFPfizer(dgDetalle, dtProductosAsignados);
            dtInProductos.TableName = "tbl_productos";

            DataRow newCanje = null;
            DataRow[] arryDatos = null;

            // The redemption table is created only when it is missing or has no columns, so rows
            // from earlier calls stay and new ones are appended after them.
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

            dtProductosMFPfizer = new DataTable();
            dtProductosMFPfizer.Columns.Add("codigo");
            dtProductosMFPfizer.Columns.Add("descripcion");
            dtProductosMFPfizer.Columns.Add("entero");
            dtProductosMFPfizer.Columns.Add("fraccion");
            dtProductosMFPfizer.Columns.Add("codigonovartis");

            dtProductosMFPfizerDevBon = dtProductosMFPfizer.Clone();

            int cantidadExistPro = 0;
            int cantidadPromocion = 0;
            int cantidadCompra = 0;
            int cantidadPromBon;
            int cantidadPromCom;
            int cantidad;

            DataRow newMF = null;

            dsVentasPfizer = new DataSet();

            DataRow[] arryProductos;

            // One row per matched promotion product, holding the purchased quantity and, when
            // redeemed, the bonus units. It becomes the only table of the result dataset.
            DataTable tbl_detalle = new DataTable();
            tbl_detalle.Columns.Add("codigo");
            tbl_detalle.Columns.Add("cantidad_bonifica");
            tbl_detalle.Columns.Add("cantidad_compra");
            tbl_detalle.Columns.Add("autorizacion");
            tbl_detalle.Columns.Add("serie_factura");
            tbl_detalle.Columns.Add("descripcion");
            tbl_detalle.Columns.Add("codigopfizer");
            tbl_detalle.Columns.Add("tipo_documento");

            foreach (DataRow rwProductosPfizer in dsProductosPfizer.Tables[1].Rows)
            {

                // The SKU is first used unquoted, which matches numeric keys. A value that breaks
                // the filter expression yields no rows, and an empty result triggers a second,
                // quoted lookup that matches text keys.
                try
                {
                    arryProductos = dtInProductos.Select("codigo_convenio = " + rwProductosPfizer["sku"]);
                }
                catch (InvalidExpressionException)
                {
                    arryProductos = new DataRow[0];
                }

                if (arryProductos.Length == 0)
                    arryProductos = dtInProductos.Select("codigo_convenio ='" + rwProductosPfizer["sku"] + "'");

                // Promotion rows with no matching grid article are skipped and leave nothing in
                // any output table.
                if (arryProductos.Length > 0)
                {
                    // The billing article must exist, because arryDatos[0] is read without a
                    // length check.
                    arryDatos = dtArticulosFacturacion.Select("codigo = '" + arryProductos[0]["codigo_producto"] + "'");
                    cantidadExistPro = Convert.ToInt32(arryDatos[0]["existenciak"]);
                    // Bonus units are benefits times valor_pos. For example, 2 benefits at
                    // valor_pos 10 give 20 units; with 5 purchased, stock must be at least 25 to
                    // redeem.
                    cantidadPromocion = Convert.ToInt32(rwProductosPfizer["Beneficios"]) * Convert.ToInt32(arryDatos[0]["valor_pos"]);
                    cantidadCompra = Convert.ToInt32(rwProductosPfizer["Compras"]);

                    #region llenar datatable de productos compra
                    DataRow rwProductoCompra = tbl_detalle.NewRow();
                    rwProductoCompra["codigo"] = arryProductos[0]["codigo_producto"];
                    rwProductoCompra["cantidad_bonifica"] = "0";
                    rwProductoCompra["cantidad_compra"] = cantidadCompra;
                    // Every detail row takes its authorization from the first row of the first
                    // promotion table.
                    rwProductoCompra["autorizacion"] = dsProductosPfizer.Tables[0].Rows[0]["CotizacionId"];
                    // Drops the first four characters of the invoice series, so serieFact must be
                    // at least four characters long or Substring throws.
                    rwProductoCompra["serie_factura"] = serieFact.Substring(4);
                    rwProductoCompra["descripcion"] = arryDatos[0]["descripcion"];
                    rwProductoCompra["codigopfizer"] = arryDatos[0]["codigonovartis"].ToString().Trim();
                    rwProductoCompra["tipo_documento"] = "F";

                    #endregion

                    cantidadPromBon = Convert.ToInt32(rwProductosPfizer["Beneficios"]);
                    cantidad = cantidadPromBon * Convert.ToInt32(arryDatos[0]["valor_pos"]);
                    // Always zero here, so the positive checks below depend only on the benefit
                    // count. Zero or negative benefits add neither a redemption row nor a return
                    // row.
                    cantidadPromCom = 0;

                    // A tie counts as enough stock: 25 in stock against 20 bonus units plus 5
                    // bought still redeems.
                    if (cantidadExistPro >= cantidadPromocion + cantidadCompra)
                    {
                        if (canjear.Equals("SI"))
                        {
                            if (cantidadPromBon + cantidadPromCom > 0)
                            {
                                // The redemption row records the bonus units, the full invoice
                                // series, the current user and payment code CPMF. Estado, saldo
                                // and actualizar take the same fixed values on every row.
                                newCanje = dtarticuloscanje.NewRow();

                                newCanje["codigo"] = arryDatos[0]["codigo"];
                                newCanje["cantidad"] = Convert.ToInt32(rwProductosPfizer["Beneficios"]) * Convert.ToInt32(arryDatos[0]["valor_pos"]);
                                newCanje["estado"] = "PROCESADA";
                                newCanje["saldo"] = "-1";
                                newCanje["actualizar"] = "SI";
                                newCanje["devolucion"] = "";
                                newCanje["fecha_canje"] = DateTime.Now;
                                newCanje["numero_factura_canje"] = serieFact;
                                newCanje["id_articulos_promocion"] = "0";
                                newCanje["id_premio"] = "0";
                                newCanje["auxiliar"] = userID;
                                newCanje["forma_pago"] = "CPMF";
                                newCanje["codigo_original"] = arryDatos[0]["codigo"];
                                dtarticuloscanje.Rows.Add(newCanje);


                                // entero holds the benefit count, not units. The last column takes
                                // the article code converted to a 64-bit integer, which throws if
                                // the code is not numeric.
                                newMF = dtProductosMFPfizer.NewRow();
                                newMF["codigo"] = arryDatos[0]["codigo"];
                                newMF["descripcion"] = arryDatos[0]["descripcion"];
                                newMF["entero"] = cantidadPromBon;
                                newMF["fraccion"] = cantidadPromCom;
                                newMF["codigonovartis"] = Convert.ToInt64(arryDatos[0]["codigo"]);
                                dtProductosMFPfizer.Rows.Add(newMF);
                                // Only a redeemed product reports bonus units in the detail row;
                                // every other path leaves the value at zero.
                                rwProductoCompra["cantidad_bonifica"] = (Convert.ToInt32(rwProductosPfizer["Beneficios"]) * Convert.ToInt32(arryDatos[0]["valor_pos"]));
                            }
                            else
                            {
                                rwProductoCompra["cantidad_bonifica"] = 0;
                            }

                        }
                        else
                        {
                            if (cantidadPromBon + cantidadPromCom > 0)
                            {
                                // When canjear is not SI, the benefit count goes to the return
                                // table with a zero fraction.
                                newMF = dtProductosMFPfizerDevBon.NewRow();
                                newMF["codigo"] = arryDatos[0]["codigo"];
                                newMF["descripcion"] = arryDatos[0]["descripcion"];
                                newMF["entero"] = Convert.ToInt32(rwProductosPfizer["Beneficios"]);
                                newMF["fraccion"] = 0;
                                newMF["codigonovartis"] = Convert.ToInt64(arryDatos[0]["codigo"]);
                                dtProductosMFPfizerDevBon.Rows.Add(newMF);
                            }
                            rwProductoCompra["cantidad_bonifica"] = 0;
                        }
                    }
                    else
                    {
                        // With short stock, the bonus is recorded for return in the same shape as
                        // in the not-redeemed branch.
                        if (cantidadPromBon + cantidadPromCom > 0)
                        {
                            newMF = dtProductosMFPfizerDevBon.NewRow();
                            newMF["codigo"] = arryDatos[0]["codigo"];
                            newMF["descripcion"] = arryDatos[0]["descripcion"];
                            newMF["entero"] = Convert.ToInt32(rwProductosPfizer["Beneficios"]);
                            newMF["fraccion"] = 0;
                            newMF["codigonovartis"] = Convert.ToInt64(arryDatos[0]["codigo"]);
                            dtProductosMFPfizerDevBon.Rows.Add(newMF);
                        }
                        rwProductoCompra["cantidad_bonifica"] = 0;
                    }

                    tbl_detalle.Rows.Add(rwProductoCompra);
                }

            }
            // The detail table is added even when it has no rows, so Tables[0] exists after any
            // call that completes.
            dsVentasPfizer.Tables.Add(tbl_detalle);
            dsVentasPfizer = dsVentasPfizer;
            // Exposes both bonus tables through form fields, replacing whatever an earlier call
            // stored.
            dtMFPfizer = dtProductosMFPfizer;
            dtMFPfizerDevBon = dtProductosMFPfizerDevBon;

        }



        #endregion

        #region Promociones
        /// <summary>
        /// Funcion para recalcular distribucion de descuento cuando cambios en la cantidad.
        /// </summary>
        public void CalcularDescuentos()
        {

            // A quote's own promotion setting overrides aplicaPromocion before anything is
            // distributed.
            if (esProforma)
                aplicaPromocion = PromocionProforma;

            // Nothing is recomputed, including totals and list prices, unless the quote carried an
            // initial percentage above zero.
            if (porcentajeProformaInicial > 0)
            {
                // regresarTotales runs over the grid before any distribution, and its outcome is
                // copied into the form fields before the discount passes.
                clsDistrDesc.regresarTotales(ref dgDetalle, IVA1);

                AsignarCamposDistDescuentos(false, true, clsDistrDesc);

                if (dtArticulosDesc.Rows.Count > 0 && aplicaPromocion)
                {
                    for (int j = 0; j < dtArticulosDesc.Rows.Count; j++)
                    {
                        // The filter is unquoted, so codes must be numeric. Rows that share a code
                        // all pass, the pass uses the first one's valorDescuento, and a code
                        // listed twice is distributed twice. The view keeps the last filter after
                        // the loop.
                        dtArticulosDesc.DefaultView.RowFilter = "codigo=" + dtArticulosDesc.Rows[j]["codigo"].ToString();
                        DataTable dtPromoArticulo = dtArticulosDesc.DefaultView.ToTable();

                        // Each article's discount value is spread over the grid with the item flag
                        // set to true, and the form fields are refreshed after every article.
                        clsDistrDesc.distDescuentos(ref dgDetalle, dtPromoArticulo, Convert.ToDecimal(dtPromoArticulo.Rows[0]["valorDescuento"]), true, dtArticulosDesc, this.IVA1,string.Empty);

                        AsignarCamposDistDescuentos(true, false, clsDistrDesc);
                        

                    }
                    // After the item discounts, the initial quote percentage is spread over all
                    // assigned products with the flag set to false. The else branch does the same
                    // when there are no item discounts or promotions are off.
                    clsDistrDesc.distDescuentos(ref dgDetalle, this.dtProductosAsignados, porcentajeProformaInicial, false, dtArticulosDesc, this.IVA1, string.Empty);
                    AsignarCamposDistDescuentos(false, false, clsDistrDesc);

                }
                else
                {
                    clsDistrDesc.distDescuentos(ref dgDetalle, this.dtProductosAsignados, porcentajeProformaInicial, false, dtArticulosDesc, this.IVA1,string.Empty);
                    AsignarCamposDistDescuentos(false, false, clsDistrDesc);
                }


                // Subtotals are shown rounded to four places, while the total is shown as
                // computed.
                txtsubtotaliva.Text = Math.Round(clsDistrDesc.SubtotalIva, 4).ToString();
                txtsubtotalnoiva.Text = Math.Round(Convert.ToDecimal(clsDistrDesc.SubtotalNoIva), 4).ToString();

                txttotal.Text = clsDistrDesc.ValorTotal.ToString();

                // txtpvp is parsed with the current culture and throws FormatException if it is
                // not numeric. It is then shown with two decimals.
                decimal pvp = Convert.ToDecimal(txtpvp.Text);

                txtpvp.Text = Math.Round(pvp, 2).ToString();

                // Re-prices the grid articles against the price lists once the grid holds the new
                // discounts.
                calcularTarjetas();
            }


        }

        /// <summary>
        /// Doubles each single quote so the value can sit inside a SQL string literal; for example,
        /// AB'C becomes AB''C. Null stays null.
        /// </summary>
        private static string EscaparSql(string valor)
        {
            return valor == null ? null : valor.Replace("'", "''");
        }

        /// <summary>
        /// Builds per-article prices from the branch price list, overlays prices from a recovered
        /// quote, adds a list percentage and caps each price at a grid value. It then totals
        /// quantity times price, adding IVA where the article carries it. It reads the grid and
        /// form fields and writes to no control.
        /// </summary>
        private void calcularTarjetas()
        {

            // The list starts with one quote and each code is prefixed by ','. With codes A and B
            // the query reads in ('','A','B'); with an empty grid it becomes in ('') and still
            // parses.
            String codigos = "'";
            for (int i = 0; i < dgDetalle.Rows.Count; i++)
            {
                codigos = codigos + "','" + EscaparSql(dgDetalle.Rows[i].Cells["codarticulo"].Value.ToString());
            }
            DataTable dtPreciosOriginales = facturaPV.ListaPreciosArticulos("cod_articulo in (" + codigos + "') AND SUCURSAL='" + EscaparSql(sucursalPrecios) + "'");
            // The percentage for payment method 3 on the branch list, taken from active entries
            // and read from the first row. Later code treats a missing row as zero.
            DataTable dtporcentajeTarjeta = facturaPV.EjecutarConsulta("SELECT porcentaje FROM dbo.PV_Lista_FormasPago WHERE forma_pago='3' AND lista_precio='" + EscaparSql(sucursalPrecios) + "'  and estado='ACTIVO' ");
            DataTable dtPreciosProforma = null;

            // A recovered quote supplies its own prices, chosen by list and payment method, and
            // they override the list prices below.
            if (proformaRecuperada)
            {
                string querryProforma = "";

                if (PAF)
                {
                    // When the quote was loaded on a list other than the selected one, prices come
                    // from that list instead, with TAR read as the branch list.
                    if (listaPreciosCargada != listaselect)
                    {
                        dtPreciosProforma = facturaPV.ListaPreciosArticulos("cod_articulo in (" + codigos + "') AND SUCURSAL='" + EscaparSql(listaPreciosCargada.Equals("TAR") ? sucursalPrecios : listaPreciosCargada) + "'");
                    }
                    else
                    {
                        // precio_act grosses the discounted quote price back up by its discount:
                        // pcadena 9, valor_pos 1 and 10 percent give 9*100/90 = 10, while
                        // precio_factor stays 9. dsctoArticulo must stay below 100 for the
                        // division.
                        querryProforma = "select compania,'" + EscaparSql(strSucursal) + "' sucursal,pd.codigo cod_articulo, dsctoArticulo dsc_aplicado," +
                                              "(pcadena*pd.valor_pos)*100/(100- dsctoArticulo) precio_act, pcadena*pd.valor_pos precio_factor," +
                                              "envio_pos from PV_PROFORMA_DETALLE pd with(nolock) " +
                                              " inner join tbl_articulos a with(nolock) " +
                                              " on pd.codigo=a.codigo " +
                                              "where pd.numero_proforma=" + Convert.ToInt64(num_proforma) + " and pd.codigo in (" + codigos + "')";
                        dtPreciosProforma = facturaPV.EjecutarConsulta(querryProforma);
                    }


                }
                else
                {
                    // Payment methods other than EFE and COV, and changed quantities, take the
                    // undiscounted chain price for precio_act. Otherwise precio_act keeps the
                    // discounted price and only precio_factor is undiscounted.
                    if (!formaPagoRecuperada.Equals("EFE") && !formaPagoRecuperada.Equals("COV"))
                    {
                        querryProforma = "select compania,'" + EscaparSql(strSucursal) + "' sucursal,pd.codigo cod_articulo, dsctoArticulo dsc_aplicado," +
                                               "pcadenasindscto*pd.valor_pos precio_act, pcadenasindscto*pd.valor_pos precio_factor," +
                                               "envio_pos from PV_PROFORMA_DETALLE pd with(nolock) " +
                                               " inner join tbl_articulos a with(nolock) " +
                                               " on pd.codigo=a.codigo " +
                                               "where pd.numero_proforma=" + Convert.ToInt64(num_proforma) + " and pd.codigo in (" + codigos + "')";
                    }
                    else if (cantidadDiferente)
                    {
                        querryProforma = "select compania,'" + EscaparSql(strSucursal) + "' sucursal,pd.codigo cod_articulo, dsctoArticulo dsc_aplicado," +
                                               "pcadenasindscto*pd.valor_pos precio_act, pcadenasindscto*pd.valor_pos precio_factor," +
                                               "envio_pos from PV_PROFORMA_DETALLE pd with(nolock) " +
                                               " inner join tbl_articulos a with(nolock) " +
                                               " on pd.codigo=a.codigo " +
                                               "where pd.numero_proforma=" + Convert.ToInt64(num_proforma) + " and pd.codigo in (" + codigos + "')";
                    }
                    else
                    {
                        querryProforma = "select compania,'" + EscaparSql(strSucursal) + "' sucursal,pd.codigo cod_articulo, dsctoArticulo dsc_aplicado," +
                                               "pcadena*pd.valor_pos precio_act, pcadenasindscto*pd.valor_pos precio_factor," +
                                               "envio_pos from PV_PROFORMA_DETALLE pd with(nolock) " +
                                               " inner join tbl_articulos a with(nolock) " +
                                               " on pd.codigo=a.codigo " +
                                               "where pd.numero_proforma=" + Convert.ToInt64(num_proforma) + " and pd.codigo in (" + codigos + "')";
                    }
                    dtPreciosProforma = facturaPV.EjecutarConsulta(querryProforma);
                }



                // On the TAR list, quote prices get a percentage added. It is the quote's own
                // porcentajeAumento when the quote was paid as TAR; otherwise it is the branch
                // list percentage, read again without the active filter and zero if absent. List
                // prices then get whichever percentage dtporcentajeTarjeta now holds.
                if (listaPreciosCargada.Equals("TAR"))
                {
                    if (formaPagoRecuperada.Equals("TAR"))
                    {
                        // Reads only the first quote detail row, so dtproformadet must have at
                        // least one row.
                        decimal porcentajeaum = Convert.ToDecimal(dtproformadet.Rows[0]["porcentajeAumento"].ToString());
                        dtPreciosProforma = asignarporcentajes(dtPreciosProforma, porcentajeaum);
                    }
                    else
                    {
                        dtporcentajeTarjeta = facturaPV.EjecutarConsulta("SELECT porcentaje FROM dbo.PV_Lista_FormasPago WHERE forma_pago='3' AND lista_precio='" + EscaparSql(sucursalPrecios) + "'");
                        decimal porcaum = 0;
                        if (dtporcentajeTarjeta != null && dtporcentajeTarjeta.Rows.Count != 0)
                            porcaum = Convert.ToDecimal(dtporcentajeTarjeta.Rows[0][0]);

                        dtPreciosProforma = asignarporcentajes(dtPreciosProforma, porcaum);
                    }
                    decimal porcLista = 0;
                    if (dtporcentajeTarjeta != null && dtporcentajeTarjeta.Rows.Count != 0)
                        porcLista = Convert.ToDecimal(dtporcentajeTarjeta.Rows[0][0]);
                    dtPreciosOriginales = asignarporcentajes(dtPreciosOriginales, porcLista);
                }
            }

            if (dtPreciosProforma != null && dtPreciosProforma.Rows.Count > 0)
            {
                // Setting the key requires unique cod_articulo values in the price list, or it
                // throws.
                dtPreciosOriginales.PrimaryKey = new DataColumn[] { dtPreciosOriginales.Columns["cod_articulo"] };
                foreach (DataRow rw in dtPreciosProforma.Rows)
                {
                    // Articles removed from the sale keep their list price. Others take the quote
                    // price when their code exists in the list.
                    if (!articuloEliminados.Contains(rw["cod_articulo"].ToString()))
                    {
                        DataRow articulo = dtPreciosOriginales.Rows.Find(rw["cod_articulo"]);

                        if (articulo != null)
                            articulo["precio_act"] = rw["precio_act"];
                    }
                }
            }

            // When the list has no prices at all, the quote rows are used as they are, dropping
            // columns the list lacks.
            if (dtPreciosOriginales.Rows.Count == 0)
                if (dtPreciosProforma != null && dtPreciosProforma.Rows.Count > 0)
                    dtPreciosOriginales.Merge(dtPreciosProforma, true, MissingSchemaAction.Ignore);


            decimal porcaumento = 0;
            if (dtporcentajeTarjeta != null && dtporcentajeTarjeta.Rows.Count != 0)
                porcaumento = Convert.ToDecimal(dtporcentajeTarjeta.Rows[0][0]);

            // A quote loaded on the card list already carries its surcharge, so only the
            // grid-price cap is applied to it here.
            if (proformaRecuperada)
            {
                dtPreciosOriginales = asignarporcentajes(dtPreciosOriginales, listaPreciosCargada.Equals("TAR") ? 0 : porcaumento);
            }
            else
                dtPreciosOriginales = asignarporcentajes(dtPreciosOriginales, porcaumento);

            Decimal subtotalFinal = 0;

            // Each price row is matched to the first grid row with the same code. The grid must
            // contain every code, because valorpos stays zero otherwise and the divisions below
            // throw.
            foreach (DataRow s in dtPreciosOriginales.Rows)
            {
                String codArticuloPrecio = s["cod_articulo"].ToString();
                Decimal cantArticulo = 0;
                Decimal fraccionArticulo = 0;
                Decimal valorpos = 0;
                Decimal nuevoSubtotal = 0;
                String iva = "";

                for (int i = 0; i < dgDetalle.Rows.Count; i++)
                {
                    if (dgDetalle.Rows[i].Cells["codarticulo"].Value.ToString().Equals(codArticuloPrecio))
                    {

                        // Quantity becomes units: 2 packs at valor_pos 10 plus 3 loose give 23
                        // units.
                        cantArticulo = Convert.ToDecimal(dgDetalle.Rows[i].Cells["cantidad"].Value.ToString());
                        fraccionArticulo = Convert.ToDecimal(dgDetalle.Rows[i].Cells["fraccion"].Value.ToString());
                        valorpos = Convert.ToInt32(dgDetalle.Rows[i].Cells["valor_pos"].Value.ToString());
                        cantArticulo = cantArticulo * valorpos;
                        fraccionArticulo = fraccionArticulo + cantArticulo;


                        iva = dgDetalle.Rows[i].Cells["iva"].Value.ToString();

                        // Line subtotal from the per-pack price: 23 units at 50 per pack of 10 is
                        // 23*50/10 = 115.
                        decimal subtotalActual = fraccionArticulo * Convert.ToDecimal(s["precio_act"]) / valorpos;
                        // For articles not in the quote, the price falls back to grid column 6
                        // times valor_pos when grid column 11 is below the computed subtotal, with
                        // IVA added when iva is S. Quoted articles are instead capped at that grid
                        // value.
                        if (!general.ArticuloEnProforma(dgDetalle.Rows[i].Cells["codarticulo"].Value.ToString(), dtproformadet))
                        {
                            if (Convert.ToDecimal(dgDetalle.Rows[i].Cells[11].Value) < (dgDetalle.Rows[i].Cells["iva"].Value.ToString().Equals("S") ? subtotalActual + Math.Round((subtotalActual * IVA1 / 100), 4) : subtotalActual))
                            {
                                s["precio_act"] = Math.Round(Convert.ToDecimal(dgDetalle.Rows[i].Cells[6].Value) * valorpos, 4);
                            }
                        }
                        else
                        {
                            if (Math.Round(Convert.ToDecimal(dgDetalle.Rows[i].Cells[6].Value) * valorpos, 4) < Math.Round(Convert.ToDecimal(s["precio_act"]), 4))
                                s["precio_act"] = Math.Round(Convert.ToDecimal(dgDetalle.Rows[i].Cells[6].Value) * valorpos, 4);

                        }
                        break;
                    }



                }
                // Adds IVA unless iva is N: 115 at IVA1 12 becomes 115 + 13.8 = 128.8, rounded to
                // four places.
                nuevoSubtotal = Math.Round(Convert.ToDecimal(s["precio_act"]) / valorpos * fraccionArticulo, 4);
                subtotalFinal = subtotalFinal + ((iva.Equals("N"))
                     ? nuevoSubtotal
                     : Math.Round(nuevoSubtotal + nuevoSubtotal * this.IVA1 / 100, 4));
            }
        }



        /// <summary>
        /// Raises every precio_act by porcentajeaum percent, then lowers it to grid column 6 times
        /// valor_pos when that is smaller, for each grid row with the same code. The table is
        /// changed in place and also returned. For example, 100 at 5 percent becomes 105, and a
        /// grid value of 10.2 with valor_pos 10 caps it to 102. A zero percentage only rounds to
        /// four places and applies the cap.
        /// </summary>
        private DataTable asignarporcentajes(DataTable dtNuevosArt, decimal porcentajeaum)
        {
            int valorpos = 0;
            foreach (DataRow s in dtNuevosArt.Rows)
            {
                s["precio_act"] = Math.Round(Convert.ToDecimal(s["precio_act"]) + Convert.ToDecimal(s["precio_act"]) * porcentajeaum / 100, 4);
                for (int i = 0; i < dgDetalle.Rows.Count; i++)
                {
                    // Table codes are trimmed before comparing but grid codes are not. Every
                    // matching grid row applies the cap, not only the first.
                    if (dgDetalle.Rows[i].Cells["codarticulo"].Value.ToString().Equals(s["cod_articulo"].ToString().Trim()))
                    {
                        valorpos = Convert.ToInt32(dgDetalle.Rows[i].Cells["valor_pos"].Value.ToString());

                        if (!general.ArticuloEnProforma(dgDetalle.Rows[i].Cells["codarticulo"].Value.ToString(), dtproformadet))
                        {
                            if (Math.Round(Convert.ToDecimal(dgDetalle.Rows[i].Cells[6].Value) * valorpos, 4) < Math.Round(Convert.ToDecimal(s["precio_act"]), 4))
                                s["precio_act"] = Math.Round(Convert.ToDecimal(dgDetalle.Rows[i].Cells[6].Value) * valorpos, 4);

                        }
                        else
                        {
                            if (Math.Round(Convert.ToDecimal(dgDetalle.Rows[i].Cells[6].Value) * valorpos, 4) < Math.Round(Convert.ToDecimal(s["precio_act"]), 4))
                                s["precio_act"] = Math.Round(Convert.ToDecimal(dgDetalle.Rows[i].Cells[6].Value) * valorpos, 4);
                        }
                    }

                }

            }
            return dtNuevosArt;

        }

        #endregion

    }
}
