/*
 * Builds repriced article tables for the items in the sale grid and keeps the detail grid's totals
 * and discounts in step with them. The two Generar methods collect item codes from the grid into
 * SQL IN lists and load prices from a price list, from tbl_articulos, or from the quote detail
 * table PV_PROFORMA_DETALLE. They then pass every table through asignarporcentajes, which raises
 * prices by a percentage and caps them at the grid's own price. They read form state such as
 * num_proforma, dtproformadet, esProforma, PAF and FormaPagoRecuperadaProformaFact, so that state
 * must be set before they are called. The remaining members recompute line totals, spread quote
 * and promotion discounts through clsDistrDesc, look up clients for the cheque and retention
 * fields, and wait for card-reader input.
 */
using System;
using System.Windows.Forms;
using System.Data;
using LogicaNegociosPV.Proxy;
using FormasPago.Clases;

namespace FormasPago
{
    public partial class frmFormasPago : Form
    {
        /// <summary>
        /// Returns one table with the columns compania, sucursal, cod_articulo, dsc_aplicado,
        /// precio_act, precio_factor and envio_pos. Grid items not found in dtproformadet are
        /// priced from the chosen list. Items found there are priced from PV_PROFORMA_DETALLE, at
        /// the unit price column times valor_pos. Both groups get their percentages applied, and
        /// then the quote rows are merged into the list rows. Only the PVP branch recalculates the
        /// grid totals before returning.
        /// </summary>
        public DataTable GenerarDTNuevosPreciosArticulosNuevos(DataGridView dgProductosFact, string listaPrecio, decimal incremento)
        {
            // Both fields take the requested list code before any query runs, so they change even
            // if a later query throws.
            sd_PreciosSucursal = listaPrecio;
            formaPago =  listaPrecio;
            if (!listaPrecio.Equals("PVP"))
            {
                // Each list starts with one quote, and every code appends "','code". For codes A
                // and B this gives "'','A','B", and the query closes it with "')" to make IN
                // ('','A','B'). The leading empty entry keeps the IN list valid when no code lands
                // in a group.
                string CadenaNoRecargar = "'";
                string Cadenaproforma = "'";
                DataRow row = null;
                // Rows.Find below needs this two-column key. Setting the key fails if
                // dtproformadet already holds duplicate (numero_proforma, codigo) pairs.
                dtproformadet.PrimaryKey = new DataColumn[] { 
                    dtproformadet.Columns["numero_proforma"], 
                    dtproformadet.Columns["codigo"] };
                // Splits the grid rows by membership in the loaded quote. An item with no matching
                // (num_proforma, code) row goes to CadenaNoRecargar, and an item that has one goes
                // to Cadenaproforma.
                for (int i = 0; i < dgProductosFact.Rows.Count; i++)
                {
                    row = dtproformadet.Rows.Find(
                    new object[] { num_proforma, 
                        dgProductosFact.Rows[i].Cells["codarticulo"].Value});

                    if (row != null)
                        Cadenaproforma = Cadenaproforma + "','" + EscaparSql(dgProductosFact.Rows[i].Cells["codarticulo"].Value.ToString());
                    else
                        CadenaNoRecargar = CadenaNoRecargar + "','" + EscaparSql(dgProductosFact.Rows[i].Cells["codarticulo"].Value.ToString());

                }
                // For TAR the branch filter is sucursalPrecios; for any other list it is the list
                // code itself.
                DataTable dtNuevosArt = facturaPV.ListaPreciosArticulos("cod_articulo in (" + CadenaNoRecargar + "') AND SUCURSAL='" + EscaparSql((listaPrecio.Equals("TAR")) ? sucursalPrecios : listaPrecio) + "'");
                // When TAR resolves to the PVP list, the list result is replaced by the base pvp
                // from tbl_articulos, with dsc_aplicado 0.00 and precio_factor equal to pvp.
                if (listaPrecio.Equals("TAR"))
                    if (sucursalPrecios.Equals("PVP"))
                        dtNuevosArt = facturaPV.EjecutarConsulta("select compania,'" + EscaparSql(strSucursal) + "' sucursal,codigo cod_articulo,0.00 dsc_aplicado,pvp precio_act,pvp precio_factor,envio_pos from dbo.tbl_articulos with (nolock) where codigo in (" + CadenaNoRecargar + "')");
                if (listaPrecio.Equals("TAR"))
                {
                    // TAR adds the percentage stored for forma_pago '3' and this list. If no row
                    // comes back the percentage stays 0, so prices only pass through the cap in
                    // asignarporcentajes.
                    DataTable porcentaje = facturaPV.EjecutarConsulta("SELECT porcentaje FROM dbo.PV_Lista_FormasPago WHERE forma_pago='3' AND lista_precio='" + EscaparSql(sucursalPrecios) + "'");
                    decimal porcentajeaum = 0;
                    if(porcentaje != null && porcentaje.Rows.Count !=0)
                        porcentajeaum = Convert.ToDecimal(porcentaje.Rows[0][0]);
                    dtNuevosArt = asignarporcentajes(dtNuevosArt, porcentajeaum);
                }

                // incremento is applied on top of any TAR percentage, so the two compound. A price
                // of 10 with 5 percent becomes 10.5, and with incremento 2 it becomes 10.71,
                // unless the grid cap lowers it.
                dtNuevosArt = asignarporcentajes(dtNuevosArt, incremento);

                DataTable dtproforma = new DataTable();
                string sqlCargarproforma = string.Empty;
                // Every quote query differs only in its price column. pcadenasindscto is used when
                // the recovered payment form is neither EFE nor COV. pcadena is used when it is
                // EFE or COV, and also in the PAF case where the loaded list equals listaselect.
                if (esProforma)
                {
                    if (PAF)
                    {
                        // When PAF is set and the loaded list differs from listaselect, the
                        // payment form picks the column; when the lists are equal, pcadena is
                        // always used.
                        if (listaPreciosCargada != listaselect)
                        {
                            if (!FormaPagoRecuperadaProformaFact.Equals("EFE") && !FormaPagoRecuperadaProformaFact.Equals("COV"))
                            {
                                sqlCargarproforma = "select compania,'" + EscaparSql(strSucursal) + "' sucursal,pd.codigo cod_articulo, dsctoArticulo dsc_aplicado,"
                                                  + "pcadenasindscto*pd.valor_pos precio_act, pcadenasindscto*pd.valor_pos precio_factor,envio_pos from PV_PROFORMA_DETALLE pd with(nolock) " +
                                                    " inner join tbl_articulos a with(nolock) " +
                                                    "on pd.codigo=a.codigo where pd.numero_proforma=" + num_proforma + " and pd.codigo in (" + Cadenaproforma + "')";
                                dtproforma = facturaPV.EjecutarConsulta(sqlCargarproforma);
                            }
                            else
                            {
                                sqlCargarproforma = "select compania,'" + EscaparSql(strSucursal) + "' sucursal,pd.codigo cod_articulo, dsctoArticulo dsc_aplicado,"
                                                  + "pcadena*pd.valor_pos precio_act, pcadena*pd.valor_pos precio_factor,envio_pos from PV_PROFORMA_DETALLE pd with(nolock) " +
                                                    " inner join tbl_articulos a with(nolock) " +
                                                    "on pd.codigo=a.codigo where pd.numero_proforma=" + num_proforma + " and pd.codigo in (" + Cadenaproforma + "')";
                                dtproforma = facturaPV.EjecutarConsulta(sqlCargarproforma);
                            }                            
                        }
                        else
                        {
                            sqlCargarproforma = "select compania,'" + EscaparSql(strSucursal) + "' sucursal,pd.codigo cod_articulo, dsctoArticulo dsc_aplicado,"
                                                + "(pcadena*pd.valor_pos) precio_act, pcadena*pd.valor_pos precio_factor,envio_pos from PV_PROFORMA_DETALLE pd with(nolock) " +
                                                    " inner join tbl_articulos a with(nolock) " +
                                                    "on pd.codigo=a.codigo where pd.numero_proforma=" + num_proforma + " and pd.codigo in (" + Cadenaproforma + "')";
                            dtproforma = facturaPV.EjecutarConsulta(sqlCargarproforma);
                        }
                    }
                    else
                    {
                        // Without PAF, the payment form decides the column, except in the
                        // EsCalravex branch below.
                        if (!FormaPagoRecuperadaProformaFact.Equals("EFE") && !FormaPagoRecuperadaProformaFact.Equals("COV"))
                        {
                            sqlCargarproforma = "select compania,'" + EscaparSql(strSucursal) + "' sucursal,pd.codigo cod_articulo, dsctoArticulo dsc_aplicado,"
                                                   + "pcadenasindscto*pd.valor_pos precio_act, pcadenasindscto*pd.valor_pos precio_factor,envio_pos from PV_PROFORMA_DETALLE pd with(nolock) " +
                                                    " inner join tbl_articulos a with(nolock) " +
                                                    "on pd.codigo=a.codigo where pd.numero_proforma=" + num_proforma + " and pd.codigo in (" + Cadenaproforma + "')";
                            dtproforma = facturaPV.EjecutarConsulta(sqlCargarproforma);
                        }
                        else
                        {
                            // With EsCalravex and a cash or "COV" quote, no quote rows are loaded.
                            // Those items then keep only what the price-list table holds.
                            if (EsCalravex)
                            {
                                dtproforma = new DataTable();
                            }
                            else
                            {
                                sqlCargarproforma = "select compania,'" + EscaparSql(strSucursal) + "' sucursal,pd.codigo cod_articulo, dsctoArticulo dsc_aplicado,"
                                                          + "pcadena*pd.valor_pos precio_act, pcadena*pd.valor_pos precio_factor,envio_pos from PV_PROFORMA_DETALLE pd with(nolock) " +
                                                            " inner join tbl_articulos a with(nolock) " +
                                                            "on pd.codigo=a.codigo where pd.numero_proforma=" + num_proforma + " and pd.codigo in (" + Cadenaproforma + "')";
                                dtproforma = facturaPV.EjecutarConsulta(sqlCargarproforma);
                            }
                        }                                               
                    }
                }
                else
                {
                    // Outside a quote, the payment-form choice only applies when a quote was
                    // recovered and PAF is set; otherwise the pcadenasindscto price is loaded.
                    if (proformaRecuperada && PAF)
                    {
                        if (!FormaPagoRecuperadaProformaFact.Equals("EFE") && !FormaPagoRecuperadaProformaFact.Equals("COV"))
                        {
                            sqlCargarproforma = "select compania,'" + EscaparSql(strSucursal) + "' sucursal,pd.codigo cod_articulo, dsctoArticulo dsc_aplicado,"
                                               + "pcadenasindscto*pd.valor_pos precio_act, pcadenasindscto*pd.valor_pos precio_factor,envio_pos from PV_PROFORMA_DETALLE pd with(nolock) " +
                                                    " inner join tbl_articulos a with(nolock) " +
                                                    "on pd.codigo=a.codigo where pd.numero_proforma=" + num_proforma + " and pd.codigo in (" + Cadenaproforma + "')";
                            dtproforma = facturaPV.EjecutarConsulta(sqlCargarproforma);
                        }
                        else
                        {
                            sqlCargarproforma = "select compania,'" + EscaparSql(strSucursal) + "' sucursal,pd.codigo cod_articulo, dsctoArticulo dsc_aplicado,"
                                               + "pcadena*pd.valor_pos precio_act, pcadena*pd.valor_pos precio_factor,envio_pos from PV_PROFORMA_DETALLE pd with(nolock) " +
                                                    " inner join tbl_articulos a with(nolock) " +
                                                    "on pd.codigo=a.codigo where pd.numero_proforma=" + num_proforma + " and pd.codigo in (" + Cadenaproforma + "')";
                            dtproforma = facturaPV.EjecutarConsulta(sqlCargarproforma);
                        }
                    }
                    else
                    {
                        sqlCargarproforma = "select compania,'" + EscaparSql(strSucursal) + "' sucursal,pd.codigo cod_articulo, dsctoArticulo dsc_aplicado,"
                                         + "pcadenasindscto*pd.valor_pos precio_act, pcadenasindscto*pd.valor_pos precio_factor,envio_pos from PV_PROFORMA_DETALLE pd with(nolock) " +
                                                    " inner join tbl_articulos a with(nolock) " +
                                                    "on pd.codigo=a.codigo where pd.numero_proforma=" + num_proforma + " and pd.codigo in (" + Cadenaproforma + "')";
                        dtproforma = facturaPV.EjecutarConsulta(sqlCargarproforma);
                    }
                }

                // For TAR, quote items get a second percentage. For payment forms other than EFE
                // and COV it comes from porcentajeAumento on the first row of dtproformadet, which
                // must therefore hold at least one row. For EFE and COV it comes from the
                // forma_pago '3' lookup.
                if (listaPrecio.Equals("TAR"))
                {
                    if (!FormaPagoRecuperadaProformaFact.Equals("EFE") && !FormaPagoRecuperadaProformaFact.Equals("COV"))
                    {
                        decimal porcentajevar = Convert.ToDecimal(dtproformadet.Rows[0]["porcentajeAumento"].ToString());
                        dtproforma = asignarporcentajes(dtproforma, porcentajevar);
                    }
                    else
                    {
                        DataTable porcentaje = facturaPV.EjecutarConsulta("SELECT porcentaje FROM dbo.PV_Lista_FormasPago WHERE forma_pago='3' AND lista_precio='" + EscaparSql(sucursalPrecios) + "'");
                        decimal porcentajeaum = 0;
                        if (porcentaje != null && porcentaje.Rows.Count != 0)
                            porcentajeaum = Convert.ToDecimal(porcentaje.Rows[0][0]);
                        dtproforma = asignarporcentajes(dtproforma, porcentajeaum);
                    }
                }
                // incremento is applied to the quote rows as well, after any TAR percentage, in
                // the same order as for the list rows.
                dtproforma = asignarporcentajes(dtproforma, incremento);

                // The rows are merged only when the quote query returned rows. preserveChanges is
                // true, and MissingSchemaAction.Ignore drops any columns that dtNuevosArt does not
                // have.
                if (dtproforma != null && dtproforma.Rows.Count > 0)
                    dtNuevosArt.Merge(dtproforma, true, MissingSchemaAction.Ignore);
                return dtNuevosArt;
            }
            else
            {
                // PVP branch. The items are split the same way, but items outside the quote always
                // take the base pvp from tbl_articulos.
                string CadenaNoRecargar = "'";
                string Cadenaproforma = "'";
                DataTable dtproforma = new DataTable();
                string sqlCargarproforma = string.Empty;
                DataRow row = null;
                dtproformadet.PrimaryKey = new DataColumn[] { 
                    dtproformadet.Columns["numero_proforma"], 
                    dtproformadet.Columns["codigo"] };
                for (int i = 0; i < dgProductosFact.Rows.Count; i++)
                {
                    row = dtproformadet.Rows.Find(
                    new object[] { num_proforma, 
                        dgProductosFact.Rows[i].Cells["codarticulo"].Value});

                    if (row == null)
                        CadenaNoRecargar = CadenaNoRecargar + "','" + EscaparSql(dgProductosFact.Rows[i].Cells["codarticulo"].Value.ToString());
                    else
                        Cadenaproforma = Cadenaproforma + "','" + EscaparSql(dgProductosFact.Rows[i].Cells["codarticulo"].Value.ToString());
                }

                // The SELECT builds the same seven columns that the list query returns, so later
                // merges line up by column name.
                DataTable dtNuevosArt = facturaPV.EjecutarConsulta("select compania,'" + EscaparSql(strSucursal) + "' sucursal,codigo cod_articulo,0.00 dsc_aplicado,pvp precio_act,pvp precio_factor,envio_pos from dbo.tbl_articulos with (nolock) where codigo in (" + CadenaNoRecargar + "')");
                dtNuevosArt = asignarporcentajes(dtNuevosArt, incremento);
                // Quote rows are loaded only when esProforma is set. Otherwise dtproforma stays
                // empty, and the quote items are absent from the returned table.
                if (esProforma)
                {
                    if (PAF)
                    {
                        // The payment form is not consulted under PAF here; both PAF paths load
                        // pcadena times valor_pos.
                        if (listaPreciosCargada != listaselect)
                        {
                            dtproforma = facturaPV.ListaPreciosArticulos("cod_articulo in (" + Cadenaproforma + "') AND SUCURSAL='" + EscaparSql((listaPrecio.Equals("TAR")) ? sucursalPrecios : listaPreciosCargada) + "'");
                            sqlCargarproforma = "select compania,'" + EscaparSql(strSucursal) + "' sucursal,pd.codigo cod_articulo, dsctoArticulo dsc_aplicado,"
                                                + "(pcadena*pd.valor_pos) precio_act, pcadena*pd.valor_pos precio_factor,envio_pos from PV_PROFORMA_DETALLE pd with(nolock) " +
                                                " inner join tbl_articulos a with(nolock) " +
                                                "on pd.codigo=a.codigo where pd.numero_proforma=" + num_proforma + " and pd.codigo in (" + Cadenaproforma + "')";
                            dtproforma = facturaPV.EjecutarConsulta(sqlCargarproforma);
                        }
                        else
                        {
                            sqlCargarproforma = "select compania,'" + EscaparSql(strSucursal) + "' sucursal,pd.codigo cod_articulo, dsctoArticulo dsc_aplicado,"
                                              + "(pcadena*pd.valor_pos) precio_act, pcadena*pd.valor_pos precio_factor,envio_pos from PV_PROFORMA_DETALLE pd with(nolock) " +
                                                    " inner join tbl_articulos a with(nolock) " +
                                                    "on pd.codigo=a.codigo where pd.numero_proforma=" + num_proforma + " and pd.codigo in (" + Cadenaproforma + "')";
                            dtproforma = facturaPV.EjecutarConsulta(sqlCargarproforma);
                        }
                    }
                    else
                    {
                        // Without PAF, payment forms other than EFE and COV load pcadenasindscto,
                        // and EFE and COV load pcadena.
                        if (!FormaPagoRecuperadaProformaFact.Equals("EFE") && !FormaPagoRecuperadaProformaFact.Equals("COV"))
                        {
                            sqlCargarproforma = "select compania,'" + EscaparSql(strSucursal) + "' sucursal,pd.codigo cod_articulo, dsctoArticulo dsc_aplicado,"
                                             + "pcadenasindscto*pd.valor_pos precio_act, pcadenasindscto*pd.valor_pos precio_factor,envio_pos from PV_PROFORMA_DETALLE pd with(nolock) " +
                                                    " inner join tbl_articulos a with(nolock) " +
                                                    "on pd.codigo=a.codigo where pd.numero_proforma=" + num_proforma + " and pd.codigo in (" + Cadenaproforma + "')";
                            dtproforma = facturaPV.EjecutarConsulta(sqlCargarproforma);

                        }
                        else
                        {
                            sqlCargarproforma = "select compania,'" + EscaparSql(strSucursal) + "' sucursal,pd.codigo cod_articulo, dsctoArticulo dsc_aplicado,"
                                               + "pcadena*pd.valor_pos precio_act, pcadena*pd.valor_pos precio_factor,envio_pos from PV_PROFORMA_DETALLE pd with(nolock) " +
                                                    " inner join tbl_articulos a with(nolock) " +
                                                    "on pd.codigo=a.codigo where pd.numero_proforma=" + num_proforma + " and pd.codigo in (" + Cadenaproforma + "')";
                            dtproforma = facturaPV.EjecutarConsulta(sqlCargarproforma);
                        }

                    }

                    // In this branch no TAR percentage is applied, only incremento, and only to
                    // quote rows loaded under esProforma.
                    dtproforma = asignarporcentajes(dtproforma, incremento);
                }

                if (dtproforma != null && dtproforma.Rows.Count > 0)
                    dtNuevosArt.Merge(dtproforma, true, MissingSchemaAction.Ignore);

                // This order matters. calcularTotalPVP first resets the grid to its vu prices,
                // calcularTotales then sums the grid, and calcularTarjetas comes last.
                calcularTotalPVP();
                calcularTotales();
                calcularTarjetas();

                return dtNuevosArt;
            }
        }

        /// <summary>
        /// Reprices every grid item from one source, without splitting out quote items. For a list
        /// other than PVP it uses the list (plus the TAR percentage), and for PVP it uses
        /// tbl_articulos pvp. In both cases incremento is applied afterward.
        /// </summary>
        public DataTable GenerarDTNuevosPrecios(DataGridView dgProductosFact, string listaPrecio, decimal incremento)
        {
            // Unlike GenerarDTNuevosPreciosArticulosNuevos, this method leaves formaPago
            // untouched.
            sd_PreciosSucursal = listaPrecio;
            if (!listaPrecio.Equals("PVP"))
            {
                // Same IN-list construction as above: grid codes A and B give "'','A','B", which
                // the query closes into IN ('','A','B').
                string CadenaArticulos = "'";
                for (int i = 0; i < dgProductosFact.Rows.Count; i++)
                {
                    CadenaArticulos = CadenaArticulos + "','" + EscaparSql(dgProductosFact.Rows[i].Cells["codarticulo"].Value.ToString());
                }
                DataTable dtNuevosArt = facturaPV.ListaPreciosArticulos("cod_articulo in (" + CadenaArticulos + "') AND SUCURSAL='" + EscaparSql((listaPrecio.Equals("TAR")) ? sucursalPrecios : listaPrecio) + "'");
                if (listaPrecio.Equals("TAR"))
                    if (sucursalPrecios.Equals("PVP"))
                        dtNuevosArt = facturaPV.EjecutarConsulta("select compania,'" + EscaparSql(strSucursal) + "' sucursal,codigo cod_articulo,0.00 dsc_aplicado,pvp precio_act,pvp precio_factor,envio_pos from dbo.tbl_articulos with (nolock) where codigo in (" + CadenaArticulos + "')");
                // The forma_pago '3' percentage applies first, and incremento is applied after it,
                // so the two compound.
                if (listaPrecio.Equals("TAR"))
                {
                    DataTable porcentaje = facturaPV.EjecutarConsulta("SELECT porcentaje FROM dbo.PV_Lista_FormasPago WHERE forma_pago='3' AND lista_precio='" + EscaparSql(sucursalPrecios) + "'");
                    decimal porcentajeaum = 0;
                    if(porcentaje != null && porcentaje.Rows.Count !=0)
                        porcentajeaum = Convert.ToDecimal(porcentaje.Rows[0][0]);
                    dtNuevosArt = asignarporcentajes(dtNuevosArt, porcentajeaum);
                }

                dtNuevosArt = asignarporcentajes(dtNuevosArt, incremento);

                // The non-PVP branch returns without recalculating the grid totals.
                return dtNuevosArt;
            }
            else
            {
                string CadenaArticulos = "'";
                for (int i = 0; i < dgProductosFact.Rows.Count; i++)
                {
                    CadenaArticulos = CadenaArticulos + "','" + EscaparSql(dgProductosFact.Rows[i].Cells["codarticulo"].Value.ToString());
                }
                // The PVP price comes straight from tbl_articulos, with a zero dsc_aplicado and
                // precio_factor equal to pvp.
                DataTable dtNuevosArt = facturaPV.EjecutarConsulta("select compania,'" + EscaparSql(strSucursal) + "' sucursal,codigo cod_articulo,0.00 dsc_aplicado,pvp precio_act,pvp precio_factor,envio_pos from dbo.tbl_articulos with (nolock) where codigo in (" + CadenaArticulos + "')");

                dtNuevosArt = asignarporcentajes(dtNuevosArt, incremento);

                // The grid totals are recalculated, in the same order as in the other generator's
                // PVP branch.
                calcularTotalPVP();
                calcularTotales();
                calcularTarjetas();

                return dtNuevosArt;
            }

        }

        /// <summary>
        /// Does nothing unless porcentajeProformaInicial is positive. When it is, the percentage is
        /// distributed over dgDetalle using dtProductosAsignados, and the card values are
        /// refreshed.
        /// </summary>
        public void CalcularDescuentoProforma()
        {
            if (porcentajeProformaInicial > 0)
            {             
                clsDistrDesc.distDescuentos(ref dgDetalle, dtProductosAsignados, porcentajeProformaInicial, false, dtArticulosDesc, IVA1,"");
                calcularTarjetas();
            }
        }

        /// <summary>
        /// The order of steps matters. A quote first copies promocionProforma into aplicaPromocion.
        /// EsCalravex then resets the totals and distributes the initial percentage, even when that
        /// percentage is 0. A positive percentage then resets the totals again, stores
        /// clsDistrDesc.ValorTotal in total, applies each promotion row when promotions are on, and
        /// distributes the percentage last.
        /// </summary>
        public void CalcularDescuentos()
        {
            if (esProforma)
            {
                aplicaPromocion = promocionProforma;
            }
            if (EsCalravex)               
            {
                clsDistrDesc.regresarTotales(ref dgDetalle, IVA1);
                clsDistrDesc.distDescuentos(ref dgDetalle, dtProductosAsignados, porcentajeProformaInicial, false, dtArticulosDesc, IVA1,"");
            }
            if (porcentajeProformaInicial > 0)
            {
                
                clsDistrDesc.regresarTotales(ref dgDetalle, IVA1);
                total = clsDistrDesc.ValorTotal;            
                // Promotion amounts go in before the general percentage, row by row, each with the
                // flag set to true. The general percentage always goes in with false.
                if (dtArticulosDesc.Rows.Count > 0 && aplicaPromocion)
                {                  
                    for (int i = 0; i < dtArticulosDesc.Rows.Count; i++)
                    {
                        // The default view is filtered to the rows with this code and copied to a
                        // table. The first matching row's valorDescuento is used. If two rows
                        // share a code, both iterations pass that same first value. The filter
                        // stays on DefaultView after the loop.
                        dtArticulosDesc.DefaultView.RowFilter = "codigo=" + dtArticulosDesc.Rows[i]["codigo"].ToString();
                        DataTable dtPromocASumar = dtArticulosDesc.DefaultView.ToTable();
                        
                        clsDistrDesc.distDescuentos(ref dgDetalle, dtPromocASumar, Convert.ToDecimal(dtPromocASumar.Rows[0]["valorDescuento"]), true, dtArticulosDesc, IVA1,"");
                        
                    }
                    clsDistrDesc.distDescuentos(ref dgDetalle, dtProductosAsignados, porcentajeProformaInicial, false, dtArticulosDesc, IVA1,"");
                }
                else
                {
                    clsDistrDesc.distDescuentos(ref dgDetalle, dtProductosAsignados, porcentajeProformaInicial, false, dtArticulosDesc, IVA1,"");
                }                              
                calcularTarjetas();                
            }
        }

        /// <summary>
        /// Restores each line's unit price from pvfAux and recomputes its totals. Units are
        /// fraccion plus cantidad times valor_pos. For example, cantidad 2, valor_pos 10 and
        /// fraccion 3 give 23 units, and pvfAux 1.5 gives a total of 34.5.
        /// </summary>
        public void RegresarTotalPCadena()
        {
            int valPos = 0;
            decimal cant = 0;
            decimal fraccion = 0;
            for (int cont = 0; cont < dgDetalle.Rows.Count; cont++)
            {

                valPos = 0;
                cant = Convert.ToDecimal(dgDetalle.Rows[cont].Cells["cantidad"].Value.ToString());
                fraccion = Convert.ToDecimal(dgDetalle.Rows[cont].Cells["fraccion"].Value.ToString());
                // valor_pos is parsed as an integer, so the cell must hold whole-number text; a
                // value such as 1.5 throws.
                valPos = Convert.ToInt32(dgDetalle.Rows[cont].Cells["valor_pos"].Value.ToString());
                cant = cant * valPos;
                fraccion = fraccion + cant;
                dgDetalle.Rows[cont].Cells["pvf"].Value = dgDetalle.Rows[cont].Cells["pvfAux"].Value;

                Decimal total = Convert.ToDecimal(dgDetalle.Rows[cont].Cells["pvfAux"].Value.ToString()) * fraccion;
                Decimal totPvp = Convert.ToDecimal(dgDetalle.Rows[cont].Cells["vu"].Value.ToString()) * fraccion;

                // vt is rounded to 3 places with midpoint away from zero, while vDescuento keeps
                // the unrounded total.
                dgDetalle.Rows[cont].Cells["vt"].Value = Math.Round(total, 3, MidpointRounding.AwayFromZero); ;
               
                dgDetalle.Rows[cont].Cells["vDescuento"].Value = total;
                // Rows marked "N" keep the net total. Other rows add IVA1 percent and round to 4
                // places: 34.5 with IVA1 12 becomes 38.64. vtotalPVP does the same with vu in
                // place of pvfAux.
                dgDetalle.Rows[cont].Cells["vtotalI"].Value = dgDetalle.Rows[cont].Cells["iva"].Value.ToString().Equals("N") ? total : Math.Round((total + (total * IVA1 / 100)), 4);
                dgDetalle.Rows[cont].Cells["vtotalPVP"].Value = dgDetalle.Rows[cont].Cells["iva"].Value.ToString().Equals("N") ? totPvp : Math.Round((totPvp + (totPvp * IVA1 / 100)), 4);
            }
        }

        /// <summary>
        /// Makes fraccion read-only on rows whose valor_pos is 1. Other rows are left as they are
        /// and are not switched back to editable.
        /// </summary>
        public void desactivarPos()
        {
            for (int cont = 0; cont < dgDetalle.Rows.Count; cont++)
            {
                if (Convert.ToInt32(dgDetalle.Rows[cont].Cells["valor_pos"].Value.ToString()) == 1)
                    dgDetalle.Rows[cont].Cells["fraccion"].ReadOnly = true;
            }
        }

        /// <summary>
        /// Doubles each single quote, so O'Neil becomes O''Neil, for use inside quoted SQL
        /// literals. Null is returned unchanged.
        /// </summary>
        private static string EscaparSql(string valor)
        {
            return valor == null ? valor : valor.Replace("'", "''");
        }

        /// <summary>
        /// Changes precio_act in place and returns the same table; precio_factor is not touched.
        /// Each price is raised by the percentage and rounded to 4 places. It is then lowered to
        /// cell index 6 times valor_pos of any grid row with the same code, whenever that product
        /// is smaller. For example, 10 at 5 percent becomes 10.5, and a cell value of 0.9 with
        /// valor_pos 10 caps it at 9.
        /// </summary>
        private DataTable asignarporcentajes(DataTable dtNuevosArt, decimal porcentajeaum)
        {
            int valPos = 0;
            foreach (DataRow dr in dtNuevosArt.Rows)
            {
                dr["precio_act"] = Math.Round((Convert.ToDecimal(dr["precio_act"]) + (Convert.ToDecimal(dr["precio_act"]) * porcentajeaum / 100)), 4);
                for (int cont = 0; cont < dgDetalle.Rows.Count; cont++)
                {
                    // Only the table's code is trimmed before comparing; the grid code is compared
                    // as it stands.
                    if (dgDetalle.Rows[cont].Cells["codarticulo"].Value.ToString().Equals(dr["cod_articulo"].ToString().Trim()))
                    {
                        valPos = Convert.ToInt32(dgDetalle.Rows[cont].Cells["valor_pos"].Value.ToString());
                        // Both outcomes of the quote check apply the same cap.
                        if (!gen.ArticuloEnProforma(dgDetalle.Rows[cont].Cells["codarticulo"].Value.ToString(), dtproformadet))
                        {
                            if (Math.Round(Convert.ToDecimal(dgDetalle.Rows[cont].Cells[6].Value) * valPos, 4) < Math.Round(Convert.ToDecimal(dr["precio_act"]), 4))
                                dr["precio_act"] = Math.Round(Convert.ToDecimal(dgDetalle.Rows[cont].Cells[6].Value) * valPos, 4);
                        }
                        else
                        {
                            if (Math.Round(Convert.ToDecimal(dgDetalle.Rows[cont].Cells[6].Value) * valPos, 4) < Math.Round(Convert.ToDecimal(dr["precio_act"]), 4))
                                dr["precio_act"] = Math.Round(Convert.ToDecimal(dgDetalle.Rows[cont].Cells[6].Value) * valPos, 4);
                        }
                    }
                }
            }
            return dtNuevosArt;
        }

        /// <summary>
        /// Runs RegresarTotalPCadena first and then redoes every line with pvf set to vu. After
        /// this call, vt, vDescuento and vtotalI are all based on vu, with the same unit count,
        /// rounding and IVA rules.
        /// </summary>
        public void calcularTotalPVP()
        {
            int valPos = 0;
            decimal cant = 0;
            decimal fraccion = 0;
            RegresarTotalPCadena();
            for (int cont = 0; cont < dgDetalle.Rows.Count; cont++)
            {
                valPos = 0;
                cant = Convert.ToDecimal(dgDetalle.Rows[cont].Cells["cantidad"].Value.ToString());
                fraccion = Convert.ToDecimal(dgDetalle.Rows[cont].Cells["fraccion"].Value.ToString());
                valPos = Convert.ToInt32(dgDetalle.Rows[cont].Cells["valor_pos"].Value.ToString());
                cant = cant * valPos;
                // Same unit count as in RegresarTotalPCadena: cantidad 2, valor_pos 10 and
                // fraccion 3 give 23.
                fraccion = fraccion + cant;
                dgDetalle.Rows[cont].Cells["pvf"].Value = dgDetalle.Rows[cont].Cells["vu"].Value;

                Decimal total = Convert.ToDecimal(dgDetalle.Rows[cont].Cells["pvf"].Value.ToString()) *fraccion;
                Decimal totPvp = Convert.ToDecimal(dgDetalle.Rows[cont].Cells["vu"].Value.ToString()) * fraccion;

                dgDetalle.Rows[cont].Cells["vt"].Value = Math.Round( total,3, MidpointRounding.AwayFromZero); ;
                dgDetalle.Rows[cont].Cells["vDescuento"].Value = total;
                dgDetalle.Rows[cont].Cells["vtotalI"].Value = dgDetalle.Rows[cont].Cells["iva"].Value.ToString().Equals("N") ? total : Math.Round((total + (total * IVA1 / 100)),4);
                dgDetalle.Rows[cont].Cells["vtotalPVP"].Value = dgDetalle.Rows[cont].Cells["iva"].Value.ToString().Equals("N") ? totPvp : Math.Round((totPvp + (totPvp * IVA1 / 100)),4);
            }
        }

        /// <summary>
        /// On Enter, looks up the client by the cheque ID. One valid row (compania not "-1") fills
        /// both name boxes. Several rows open the search form. No valid row retries the lookup with
        /// the retention ID in the third argument, and if that still fails it opens the search form
        /// with an empty dtDatos table. A lookup returning two or fewer columns changes nothing.
        /// Backspace clears both name boxes.
        /// </summary>
        private void txtRucChq_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)13)
            {
                DataTable dtCliente = facturaPV.ObtenerCliente("", txtRucChq.Text.Trim(), "");
                if (dtCliente.Columns.Count > 2)
                {
                    if (dtCliente.Rows.Count == 1 && !dtCliente.Rows[0]["compania"].ToString().Equals("-1"))
                    {
                        txtNomRet.Text = dtCliente.Rows[0]["nombre_razon"].ToString();
                        txtNomChq.Text = dtCliente.Rows[0]["nombre_razon"].ToString();
                    }
                    else
                    {
                        if (dtCliente.Rows.Count > 1)
                        {
                            // The search form is seeded with the retention ID text, and a chosen
                            // client fills both ID boxes and both name boxes.
                            modClientes.frm_buscarcliente frmBCliente = new modClientes.frm_buscarcliente("", txtRucRet.Text, dtCliente, strUbicacionLogicaNegocios, objConexion, strUbicacionSistema, strUsuario, strOficina);
                            frmBCliente.ShowDialog();
                            dtCliente = frmBCliente.dtResultado;
                            if (dtCliente.Rows.Count > 0)
                            {
                                txtRucRet.Text = dtCliente.Rows[0]["numero_idcliente"].ToString();
                                txtNomRet.Text = dtCliente.Rows[0]["nombre_razon"].ToString();
                                txtRucChq.Text = dtCliente.Rows[0]["numero_idcliente"].ToString();
                                txtNomChq.Text = dtCliente.Rows[0]["nombre_razon"].ToString();
                            }
                            else
                            {
                                // Cancelling the search clears only the retention ID; the cheque
                                // ID keeps what was typed.
                                MessageBox.Show("No se ha seleccionado ningun cliente...", "Información!!!", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                txtRucRet.Text = "";
                            }
                        }
                        else
                        {
                            dtCliente = facturaPV.ObtenerCliente("", "", txtRucRet.Text);
                            if (dtCliente.Rows.Count == 1 && !dtCliente.Rows[0]["compania"].ToString().Equals("-1"))
                            {
                                txtNomRet.Text = dtCliente.Rows[0]["nombre_razon"].ToString();
                                txtNomChq.Text = dtCliente.Rows[0]["nombre_razon"].ToString();
                            }
                            else
                            {
                                if (dtCliente.Rows.Count > 1)
                                {
                                    modClientes.frm_buscarcliente frmBCliente = new modClientes.frm_buscarcliente("", txtRucRet.Text, dtCliente, strUbicacionLogicaNegocios, objConexion, strUbicacionSistema, strUsuario, strOficina);
                                    frmBCliente.ShowDialog();
                                    dtCliente = frmBCliente.dtResultado;
                                    if (dtCliente.Rows.Count > 0)
                                    {
                                        txtRucRet.Text = dtCliente.Rows[0]["numero_idcliente"].ToString();
                                        txtNomRet.Text = dtCliente.Rows[0]["nombre_razon"].ToString();
                                        txtRucChq.Text = dtCliente.Rows[0]["numero_idcliente"].ToString();
                                        txtNomChq.Text = dtCliente.Rows[0]["nombre_razon"].ToString();
                                    }
                                    else
                                    {
                                        MessageBox.Show("No se ha seleccionado ningun cliente...", "Información", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                        txtRucRet.Text = "";
                                    }
                                }
                                else
                                {
                                    modClientes.frm_buscarcliente frmBCliente = new modClientes.frm_buscarcliente("", txtRucRet.Text, new DataTable("dtDatos"), strUbicacionLogicaNegocios, objConexion, strUbicacionSistema, strUsuario, strOficina);
                                    frmBCliente.ShowDialog();
                                    dtCliente = frmBCliente.dtResultado;
                                    if (dtCliente.Rows.Count > 0)
                                    {
                                        txtRucRet.Text = dtCliente.Rows[0]["numero_idcliente"].ToString();
                                        txtNomRet.Text = dtCliente.Rows[0]["nombre_razon"].ToString();
                                        txtRucChq.Text = dtCliente.Rows[0]["numero_idcliente"].ToString();
                                        txtNomChq.Text = dtCliente.Rows[0]["nombre_razon"].ToString();
                                    }
                                    else
                                    {
                                        MessageBox.Show("No se ha seleccionado ningun cliente...", "Información", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                        txtRucRet.Text = "";
                                    }
                                }
                            }
                        }
                    }
                }
            }
            else if (e.KeyChar == 8)
            {
                txtNomChq.Clear();
                txtNomRet.Clear();
            }
        }

        /// <summary>
        /// Blocks for two seconds while pumping messages every 10 ms, so the reader's keystrokes
        /// can arrive in txtNoTarjeta. It then stores the box's lines in trama and returns true
        /// only when there are exactly three lines.
        /// </summary>
        public bool leerTarjeta()
        {
            DateTime finEspera = DateTime.Now.AddMilliseconds(2000);
            while (DateTime.Now < finEspera)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(10);
            }
            trama = txtNoTarjeta.Lines;
            if (trama.Length == 3)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Validates the retention value on every change. Text that does not parse as a decimal in
        /// the current culture, such as a lone "-", is ignored by the empty catch, and an empty box
        /// is not validated.
        /// </summary>
        private void txtValorRet_TextChanged(object sender, EventArgs e)
        {
            try
            {
                if (!txtValorRet.Text.Equals(""))
                {
                    ValidaValorFP(Convert.ToDecimal(txtValorRet.Text));
                }
            }
            catch (Exception)
            {


            }
        }
    }
}
