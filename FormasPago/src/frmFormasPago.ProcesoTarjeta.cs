/*
 * Handles a card payment on the payment form in one long method. It checks the entered card amount
 * against the card minimum, re-runs promotion evaluation for the card in trackI, merges the card
 * results into the promotion state kept for the no-card case, rebuilds the taxed base, tax and
 * minimum the card may cover, and sends the charge through Clases.Medianet. It shares many
 * frmFormasPago fields, chiefly dsCondiciones, dsPremios, dtTablaResultadoPromocion,
 * dtPromocionesCumplidas and their SinTarjeta backups, which it snapshots before the card run.
 * Only an approved charge fills dtVoucher and reaches AgregarFormaPAgoTrajeta and FunGrabar.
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
        #region Proceso para la tarjeta Movil
        /// <summary>
        /// Takes no arguments and returns nothing. It works entirely from form state such as
        /// trackI, trackII, txtvalortarjeta, txtEfectivo and the promotion tables, and reports each
        /// outcome through message boxes, control values and field changes. Exceptions that escape
        /// the inner handler reach the outer catch. That catch re-enables panel3 and shows the
        /// message but leaves the tracks, the card choice fields and the totals as they are.
        /// </summary>
        public void RealizarProcesoTarjetaM()
        {
            DataSet dsCondAux = new DataSet();
            DataSet dsPremAux = new DataSet();
            DataSet dsPremAux1 = new DataSet();
            DataTable dtTablaResultadoPromocionAux = new DataTable();
            DataTable dtPromocionesCumplidasResp = new DataTable();
            DataTable dtPremiosAux = new DataTable();
            DataTable dtPremiosCupon_OAux = new DataTable();
            DataTable dtDatosPromocionesAux = new DataTable();
            DataTable dtPremiosTarjeta;
            DataTable aux;
            String nombre_tabla = "";
            DataSet dsPremios_M;
            DataRow fila;
            DataTable dtDatosTarjeta;
            int i, j;
            String ids;
            bool aplica, esTMedianet;
            decimal valorTarjeta, valorEfectivo, vuelto;
            DataTable dtIpServidor;
            decimal valorRef;
            decimal valorxRef;
            decimal valorAux;
            string sqlRef;
            DialogResult result;
            decimal base12Aux;

            try
            {
                // ids is a scratch comma list reused for several different id sets below. Each
                // section resets or rebuilds it before use, so its contents at any point depend on
                // which branch ran last.
                ids = "";
                // An empty card amount skips all promotion and charge work. It falls to the final
                // else, which asks for the value, clears numEnter, dtDataFast, the tracks and the
                // card choice fields.
                if (txtvalortarjeta.Text != "")
                {
                    // Amounts below valormontominimo_tarjeta are refused here. That field is
                    // itself recomputed further down from the card-eligible subtotal and tax, so a
                    // run that reaches the promotion merge changes the minimum the next call
                    // checks against. Non-numeric text makes Convert.ToDecimal throw, which the
                    // outer catch reports.
                    if (Convert.ToDecimal(txtvalortarjeta.Text) >= valormontominimo_tarjeta)
                    {
                        aplica = false;
                        esTMedianet = true;
                        try
                        {
                            // The card and cash amounts come from their text boxes. An empty cash
                            // box counts as zero, so vuelto is then the negative card amount.
                            valorTarjeta = Convert.ToDecimal(txtvalortarjeta.Text);
                            valorEfectivo = 0;

                            if (txtEfectivo.Text != "") valorEfectivo = Convert.ToDecimal(txtEfectivo.Text);

                            // vuelto keeps the gap between cash and card as entered; cash 60 and
                            // card 50 give 10. After promotions rewrite the cash box, the card
                            // value is rebuilt as the new cash minus this gap, so the gap survives
                            // the recalculation.
                            vuelto = valorEfectivo - valorTarjeta;

                            // Card data is looked up from the first track. An empty result skips
                            // all promotion work and goes straight to the amount comparisons after
                            // the promotion block.
                            dtDatosTarjeta = obtenerTipoTarjeta(trackI);
                            if (dtDatosTarjeta.Rows.Count > 0)
                            {
                                // With aplicret set, only a card whose Financiadora is the text 21
                                // continues. Any other financier ends the method with the
                                // debit-only message. Without aplicret, every card that returned
                                // data takes the promotion path.
                                if (aplicret)
                                {
                                    if (!dtDatosTarjeta.Rows[0]["Financiadora"].ToString().Equals("21"))
                                        esTMedianet = false;
                                    else
                                        esTMedianet = true;
                                }
                                else
                                    esTMedianet = true;

                                if (esTMedianet) // ver si la tarjeta es Medianet, si es medianet entonces se aplican promociones
                                {

                                    // Without any promotion tables no card promotions are
                                    // evaluated, and aplicaPromocion is cleared by the matching
                                    // else.
                                    if (dsTablasPromociones.Tables.Count > 0)
                                    {
                                        //respaldo para los descuentos y promociones sin tarjeta

                                        dsCondicionesSinTarjeta = dsCondiciones.Copy();
                                        dsPremiosSinTarjeta = dsPremios.Copy();
                                        dtTablaResultadoPromocionSinTarjeta = dtTablaResultadoPromocion.Copy();
                                        dtPromocionesCumplidasSinTarjeta = dtPromocionesCumplidas.Copy();
                                        dsPremios1SinTarjeta = dsPremios1.Copy();
                                        dtPremiosSinTarjeta = dtPremios.Copy();
                                        dtPremiosCupon_OSinTarjeta = dtPremiosCupon_O.Copy();
                                        dtDatosPromocionesSinTarjeta = dtDatosPromociones.Copy();

                                         // This is a second, local snapshot of the same pre-card
                                         // state. On the branch where the customer check passes,
                                         // the merged tables become current state and these copies
                                         // are written back into the SinTarjeta fields. Those
                                         // fields therefore end that branch holding what they held
                                         // before the card run.
                                         dsCondAux = dsCondiciones.Copy();
                                         dsPremAux = dsPremios.Copy();
                                         dsPremAux1 = dsPremios1.Copy();
                                         dtTablaResultadoPromocionAux = dtTablaResultadoPromocion.Copy();
                                         dtPromocionesCumplidasResp = dtPromocionesCumplidas.Copy();
                                         dtPremiosAux = dtPremios.Copy();
                                         dtPremiosCupon_OAux = dtPremiosCupon_O.Copy();
                                         dtDatosPromocionesAux = dtDatosPromociones.Copy();

                                        // dtDatosPromociones is emptied and refilled by
                                        // cargarDatosPromocionesTarjeta from the card data. As a
                                        // result, the processor built next evaluates only the
                                        // card-specific promotion data.
                                        dtDatosPromociones.Rows.Clear();
                                        cargarDatosPromocionesTarjeta(dtDatosTarjeta);//carga los datos de la promoción con tarjeta

                                        dtIpServidor = null;
                                        // Rows[0] is read without a count check. An empty server
                                        // table therefore throws into the inner catch, which
                                        // reports it as a card value error and clears the card
                                        // entry.
                                        dtIpServidor = consultasGenerales.ObtenerIpServidor();
                                        string ipServidor;
                                        ipServidor = dtIpServidor.Rows[0]["ipServidor"].ToString();

                                        #region

                                        // The processor receives the card promotion data, the full
                                        // promotion tables, the server address, user, office,
                                        // branch and the detail grid. ValorFactura comes from the
                                        // txtTotalFactura text and ValorFacturaPVP from
                                        // ValorFacturaPVP, and both are set before iniciarProceso
                                        // runs. The boolean result is kept in aplica and decides
                                        // whether the processor's tables are adopted further down.
                                        procesar = new clsProcesarDatos(dtDatosPromociones, dsTablasPromociones, ipServidor, strUsuario, strOficina, strSucursal, ref dgDetalle);
                                        procesar.ValorFactura = decimal.Parse(txtTotalFactura.Text);
                                        procesar.ValorFacturaPVP = decimal.Parse(ValorFacturaPVP.ToString());
                                        //Aplicar la promoción respectiva
                                        aplica = procesar.iniciarProceso();
                                        dtValorPorPromocionAux = procesar.DtValorPorPromocion;

                                        // Builds a comma list of the promotion ids the card run
                                        // produced values for; rows for ids 4 and 9 give 4,9. The
                                        // not in filter that follows uses this list to drop older
                                        // rows for those ids.
                                        for (i = 0; i < dtValorPorPromocionAux.Rows.Count; i++)
                                        {
                                            if (ids == "")
                                                ids = dtValorPorPromocionAux.Rows[i]["idPromociones"].ToString();
                                            else
                                                ids = ids + "," + dtValorPorPromocionAux.Rows[i]["idPromociones"].ToString();
                                        }

                                        if (DtValorPorPromocion != null)
                                            if (DtValorPorPromocion.Rows.Count > 0)
                                            {
                                                // Replaces earlier per-promotion values with the new
                                                // card results: rows for these ids are dropped, then
                                                // the fresh rows are merged in. If ids is empty the
                                                // earlier values are kept as they are.
                                                if (ids != "")
                                                    DtValorPorPromocion.DefaultView.RowFilter = "idPromociones not in(" + ids + ")";
                                                DtValorPorPromocion = dtValorPorPromocion.DefaultView.ToTable();
                                                DtValorPorPromocion.Merge(dtValorPorPromocionAux);
                                            }

                                        //obtener el saldo de descuentos existente

                                        if (dsTablasPromociones.Tables.Contains("PV_PROMOCIONES"))
                                        {
                                            // Only promotions whose pro_tipo_valor is D or V are
                                            // collected, and their ids become the candidates for
                                            // the quota check. Working on a copy leaves the view
                                            // filter of the shared PV_PROMOCIONES table untouched.
                                            dtPremiosTarjeta = dsTablasPromociones.Tables["PV_PROMOCIONES"].Copy();
                                            dtPremiosTarjeta.DefaultView.RowFilter = "pro_tipo_valor in('D','V')";
                                            dtPremiosTarjeta = dtPremiosTarjeta.DefaultView.ToTable().Copy();
                                            ids = "";

                                            for (i = 0; i < dtPremiosTarjeta.Rows.Count; i++)
                                            {
                                                if (ids == "")
                                                {
                                                    ids = dtPremiosTarjeta.Rows[i]["IdPromociones"].ToString();
                                                }
                                                else
                                                {
                                                    ids = ids + "," + dtPremiosTarjeta.Rows[i]["IdPromociones"].ToString();
                                                }

                                            }

                                            // With no D or V promotions nothing is trimmed, and
                                            // the fulfilled promotions stay as they are.
                                            if (ids != "")
                                            {
                                                // validarenlace must return exactly OK for the quota
                                                // query to run. Any other answer takes the final
                                                // else, where ids still lists every D and V
                                                // promotion, so all of them leave the fulfilled set.
                                                if (validarenlace().Equals("OK"))
                                                {
                                                    // The customer id is placed into the command text
                                                    // with single quotes doubled, so a value like ab'c
                                                    // is sent as ab''c. A null cedulaCliente becomes an
                                                    // empty string rather than throwing.
                                                    sqlRef = "exec [dbo].[PA_PV_ObtenerTotalesPromociones] '" + (cedulaCliente ?? "").Replace("'", "''") + "'";
                                                    dtCupoPromociones = facturaPV.EjecutarConsulta(sqlRef);

                                                    // A null or empty quota result takes the else branch
                                                    // further down. There ids still lists every D and V
                                                    // promotion, so all of them are removed from the
                                                    // fulfilled set.
                                                    if (dtCupoPromociones != null)
                                                        if (dtCupoPromociones.Rows.Count > 0)
                                                        {
                                                            //revisar que promociones no cumplen con los cupos los quito..
                                                            dtPremiosTarjeta = dsTablasPromociones.Tables["PV_PROMOCIONES"].Copy();
                                                            ids = "";
                                                            // ids is rebuilt to hold only the promotions that
                                                            // the quota result marks with EstadoComparacion N.
                                                            // For example, rows 3:N, 5:S and 7:N give 3,7, and
                                                            // only those are removed afterwards. If none are N,
                                                            // ids stays empty and the trimming block is skipped.
                                                            for (i = 0; i < dtCupoPromociones.Rows.Count; i++)
                                                            {
                                                                if (dtCupoPromociones.Rows[i]["EstadoComparacion"].ToString() == "N")
                                                                {
                                                                    if (ids == "")
                                                                        ids = dtCupoPromociones.Rows[i]["idpromociones"].ToString();
                                                                    else
                                                                        ids = ids + "," + dtCupoPromociones.Rows[i]["idpromociones"].ToString();
                                                                }
                                                            }
                                                            // Only rows marked S go on to the per-promotion
                                                            // quota figures. Each one appends a row to the
                                                            // dtResultadoCupoPromociones field, which is not
                                                            // cleared here, so rows accumulate across calls.
                                                            dtCupoPromociones.DefaultView.RowFilter = "EstadoComparacion='S'";
                                                            dtCupoPromociones = dtCupoPromociones.DefaultView.ToTable().Copy();
                                                            valorRef = 0;
                                                            valorxRef = 0;
                                                            valorAux = 0;

                                                            for (i = 0; i < dtCupoPromociones.Rows.Count; i++)
                                                            {
                                                                fila = dtResultadoCupoPromociones.NewRow();
                                                                fila["idPromociones"] = dtCupoPromociones.Rows[i]["idPromociones"].ToString();
                                                                fila["pro_tipo_valor"] = dtCupoPromociones.Rows[i]["pro_tipo_valor"].ToString();

                                                                // For D promotions the reference amount is
                                                                // ValorDetalle from the matching DtValorPorPromocion
                                                                // row. When that is zero it falls back to
                                                                // ValorFactura, and when no row matches it is 0. The
                                                                // other types, in the branch below, compare
                                                                // CantidadPremios instead of money.
                                                                if (dtCupoPromociones.Rows[i]["pro_tipo_valor"].ToString() == "D") //tipo de promocion Predefinido
                                                                {
                                                                    // The filter stays set on DtValorPorPromocion's
                                                                    // default view after this loop ends. Any later
                                                                    // reader of that view sees the filter for the last
                                                                    // promotion handled.
                                                                    DtValorPorPromocion.DefaultView.RowFilter = "idpromociones=" + dtCupoPromociones.Rows[i]["idPromociones"].ToString();
                                                                    dtValorPorPromocionAux = DtValorPorPromocion.DefaultView.ToTable().Copy();

                                                                    if (dtValorPorPromocionAux != null && dtValorPorPromocionAux.Rows.Count > 0)
                                                                    {
                                                                        valorRef = decimal.Parse(dtValorPorPromocionAux.Rows[0]["ValorDetalle"].ToString());
                                                                        if (valorRef == 0)
                                                                        {
                                                                            valorRef = decimal.Parse(dtValorPorPromocionAux.Rows[0]["ValorFactura"].ToString());
                                                                        }
                                                                    }
                                                                    else
                                                                        valorRef = 0;

                                                                    // ValorComparacion is compared against the reference
                                                                    // amount. If it covers the amount, the whole amount
                                                                    // is granted at 100 percent. Otherwise valorNeto is
                                                                    // its absolute value and the percentage is its share
                                                                    // of the reference; reference 50 and
                                                                    // ValorComparacion 20 give valorNeto 20 and 40
                                                                    // percent.
                                                                    valorxRef = decimal.Parse(dtCupoPromociones.Rows[i]["ValorComparacion"].ToString());
                                                                    fila["ValorCompleto"] = valorRef;

                                                                    valorAux = valorxRef - valorRef;
                                                                    if (valorAux >= 0)
                                                                    {
                                                                        fila["valorNeto"] = valorRef;
                                                                        fila["PorcentajeNeto"] = "100";
                                                                    }
                                                                    else
                                                                    {
                                                                        valorAux = valorxRef;
                                                                        valorAux = Math.Abs(valorAux);
                                                                        fila["valorNeto"] = valorAux;
                                                                        valorAux = (valorAux * 100) / valorRef;
                                                                        // POrcentajeNeto reaches the same PorcentajeNeto
                                                                        // column, because DataRow column lookup by name
                                                                        // ignores case when no two columns differ only by
                                                                        // case.
                                                                        fila["POrcentajeNeto"] = valorAux.ToString();
                                                                    }
                                                                }
                                                                else
                                                                {
                                                                    DtValorPorPromocion.DefaultView.RowFilter = "idpromociones=" + dtCupoPromociones.Rows[i]["idPromociones"].ToString();
                                                                    dtValorPorPromocionAux = DtValorPorPromocion.DefaultView.ToTable().Copy();

                                                                    if (dtValorPorPromocionAux != null && dtValorPorPromocionAux.Rows.Count > 0)
                                                                    {
                                                                        // Prize-type promotions compare counts with the same
                                                                        // rule. Three prizes earned against a
                                                                        // ValorComparacion of 2 give valorNeto 2 and an
                                                                        // unrounded PorcentajeNeto of 66.666…, stored as
                                                                        // text.
                                                                        valorRef = decimal.Parse(dtValorPorPromocionAux.Rows[0]["CantidadPremios"].ToString());
                                                                    }
                                                                    else
                                                                        valorRef = 0;

                                                                    valorxRef = decimal.Parse(dtCupoPromociones.Rows[i]["ValorComparacion"].ToString());
                                                                    fila["ValorCompleto"] = valorRef;

                                                                    valorAux = valorxRef - valorRef;
                                                                    if (valorAux >= 0)
                                                                    {
                                                                        fila["valorNeto"] = valorRef;
                                                                        fila["PorcentajeNeto"] = "100";
                                                                    }
                                                                    else
                                                                    {
                                                                        valorAux = valorxRef;
                                                                        valorAux = Math.Abs(valorAux);
                                                                        fila["valorNeto"] = valorAux;
                                                                        valorAux = (valorAux * 100) / valorRef;
                                                                        fila["PorcentajeNeto"] = valorAux.ToString();
                                                                    }
                                                                }
                                                                dtResultadoCupoPromociones.Rows.Add(fila);
                                                            }

                                                            // Promotions marked N are removed from the fulfilled
                                                            // and result tables. dsCondiciones and dsPremios are
                                                            // then rebuilt to keep only the Promocion_<id>
                                                            // tables of promotions still fulfilled; fulfilled
                                                            // 3,5,7 with ids 3,7 leaves only Promocion_5.
                                                            // Nothing changes when the fulfilled table is null
                                                            // or empty.
                                                            if (ids != "")
                                                            {
                                                                if (dtPromocionesCumplidas != null)
                                                                    if (dtPromocionesCumplidas.Rows.Count > 0)
                                                                    {
                                                                        dtPromocionesCumplidas.DefaultView.RowFilter = "idpromociones not in(" + ids + ")";
                                                                        dtPromocionesCumplidas = dtPromocionesCumplidas.DefaultView.ToTable().Copy();
                                                                        dtTablaResultadoPromocion.DefaultView.RowFilter = "idpromociones not in(" + ids + ")";
                                                                        dtTablaResultadoPromocion = dtTablaResultadoPromocion.DefaultView.ToTable().Copy();
                                                                        if (dtPromocionesCumplidas.Rows.Count > 0)
                                                                        {
                                                                            // A fresh dataset gathers copies of the surviving
                                                                            // condition tables, and fulfilled ids without a
                                                                            // Promocion_ table are skipped. The same variable is
                                                                            // then reset and reused to gather the prize tables.
                                                                            dsPremios_M = new DataSet();

                                                                            for (i = 0; i < dtPromocionesCumplidas.Rows.Count; i++)
                                                                            {
                                                                                if (dsCondiciones.Tables.Contains("Promocion_" + dtPromocionesCumplidas.Rows[i]["idPromociones"].ToString()))
                                                                                {
                                                                                    dsPremios_M.Tables.Add(dsCondiciones.Tables["Promocion_" + dtPromocionesCumplidas.Rows[i]["idPromociones"].ToString()].Copy());
                                                                                }
                                                                            }

                                                                            dsCondiciones = dsPremios_M.Copy();

                                                                            dsPremios_M = new DataSet();

                                                                            for (i = 0; i < dtPromocionesCumplidas.Rows.Count; i++)
                                                                            {
                                                                                if (dsPremios.Tables.Contains("Promocion_" + dtPromocionesCumplidas.Rows[i]["idPromociones"].ToString()))
                                                                                {
                                                                                    dsPremios_M.Tables.Add(dsPremios.Tables["Promocion_" + dtPromocionesCumplidas.Rows[i]["idPromociones"].ToString()].Copy());
                                                                                }
                                                                            }

                                                                            dsPremios = dsPremios_M.Copy();
                                                                        }
                                                                        else
                                                                        {
                                                                            // When every fulfilled promotion was removed, both
                                                                            // datasets are replaced by empty ones instead of
                                                                            // being filtered.
                                                                            dsCondiciones = new DataSet();
                                                                            dsPremios = new DataSet();
                                                                        }
                                                                    }
                                                            }

                                                        }
                                                        else
                                                        {
                                                            // Reached when the quota query returned no rows. ids
                                                            // still holds every D and V promotion here, so the
                                                            // same trimming removes all of them from the
                                                            // fulfilled set.
                                                            if (ids != "")
                                                            {
                                                                if (dtPromocionesCumplidas != null)
                                                                    if (dtPromocionesCumplidas.Rows.Count > 0)
                                                                    {

                                                                        dtPromocionesCumplidas.DefaultView.RowFilter = "idpromociones not in(" + ids + ")";
                                                                        dtPromocionesCumplidas = dtPromocionesCumplidas.DefaultView.ToTable().Copy();
                                                                        dtTablaResultadoPromocion.DefaultView.RowFilter = "idpromociones not in(" + ids + ")";
                                                                        dtTablaResultadoPromocion = dtTablaResultadoPromocion.DefaultView.ToTable().Copy();
                                                                        if (dtPromocionesCumplidas.Rows.Count > 0)
                                                                        {
                                                                            dsPremios_M = new DataSet();

                                                                            for (i = 0; i < dtPromocionesCumplidas.Rows.Count; i++)
                                                                            {
                                                                                if (dsCondiciones.Tables.Contains("Promocion_" + dtPromocionesCumplidas.Rows[i]["idPromociones"].ToString()))
                                                                                {
                                                                                    dsPremios_M.Tables.Add(dsCondiciones.Tables["Promocion_" + dtPromocionesCumplidas.Rows[i]["idPromociones"].ToString()].Copy());
                                                                                }
                                                                            }

                                                                            dsCondiciones = dsPremios_M.Copy();

                                                                            dsPremios_M = new DataSet();

                                                                            for (i = 0; i < dtPromocionesCumplidas.Rows.Count; i++)
                                                                            {
                                                                                if (dsPremios.Tables.Contains("Promocion_" + dtPromocionesCumplidas.Rows[i]["idPromociones"].ToString()))
                                                                                {
                                                                                    dsPremios_M.Tables.Add(dsPremios.Tables["Promocion_" + dtPromocionesCumplidas.Rows[i]["idPromociones"].ToString()].Copy());
                                                                                }
                                                                            }

                                                                            dsPremios = dsPremios_M.Copy();
                                                                        }
                                                                        else
                                                                        {
                                                                            dsCondiciones = new DataSet();
                                                                            dsPremios = new DataSet();
                                                                        }
                                                                    }
                                                            }
                                                        }
                                                }
                                                else//if revisar sin enlace
                                                {
                                                    // Used when validarenlace is not OK: the same
                                                    // trimming as above, with every D and V promotion id
                                                    // removed.
                                                    if (ids != "")
                                                    {
                                                        if (dtPromocionesCumplidas != null)
                                                            if (dtPromocionesCumplidas.Rows.Count > 0)
                                                            {
                                                                dtPromocionesCumplidas.DefaultView.RowFilter = "idpromociones not in(" + ids + ")";
                                                                dtPromocionesCumplidas = dtPromocionesCumplidas.DefaultView.ToTable().Copy();
                                                                dtTablaResultadoPromocion.DefaultView.RowFilter = "idpromociones not in(" + ids + ")";
                                                                dtTablaResultadoPromocion = dtTablaResultadoPromocion.DefaultView.ToTable().Copy();
                                                                if (dtPromocionesCumplidas.Rows.Count > 0)
                                                                {
                                                                    dsPremios_M = new DataSet();

                                                                    for (i = 0; i < dtPromocionesCumplidas.Rows.Count; i++)
                                                                    {
                                                                        if (dsCondiciones.Tables.Contains("Promocion_" + dtPromocionesCumplidas.Rows[i]["idPromociones"].ToString()))
                                                                        {
                                                                            dsPremios_M.Tables.Add(dsCondiciones.Tables["Promocion_" + dtPromocionesCumplidas.Rows[i]["idPromociones"].ToString()].Copy());
                                                                        }
                                                                    }

                                                                    dsCondiciones = dsPremios_M.Copy();

                                                                    dsPremios_M = new DataSet();

                                                                    for (i = 0; i < dtPromocionesCumplidas.Rows.Count; i++)
                                                                    {
                                                                        if (dsPremios.Tables.Contains("Promocion_" + dtPromocionesCumplidas.Rows[i]["idPromociones"].ToString()))
                                                                        {
                                                                            dsPremios_M.Tables.Add(dsPremios.Tables["Promocion_" + dtPromocionesCumplidas.Rows[i]["idPromociones"].ToString()].Copy());
                                                                        }
                                                                    }

                                                                    dsPremios = dsPremios_M.Copy();
                                                                }
                                                                else
                                                                {
                                                                    dsCondiciones = new DataSet();
                                                                    dsPremios = new DataSet();
                                                                }
                                                            }
                                                    }
                                                }
                                            }
                                        }
                                        #endregion

                                        // aplica is the result of iniciarProceso. When it is
                                        // false, the form keeps whatever trimming was done above
                                        // and aplicaPromocion is left unchanged.
                                        if (aplica)
                                        {
                                            ids = "";

                                            // When lstPromCBUnica has entries, the processor's
                                            // fulfilled list is narrowed to exactly those ids, in
                                            // an IN list such as IN(8,12), before it is adopted.
                                            if (lstPromCBUnica.Count > 0)
                                            {
                                                for (int h = 0; h < lstPromCBUnica.Count; h++)
                                                {
                                                    if (ids == "")
                                                        ids = lstPromCBUnica[h];
                                                    else
                                                        ids = ids + "," + lstPromCBUnica[h];
                                                }

                                                procesar.dtPromocionesCumplidas.DefaultView.RowFilter = "IDPROMOCIONES IN(" + ids + ")";
                                                procesar.dtPromocionesCumplidas = procesar.dtPromocionesCumplidas.DefaultView.ToTable().Copy();
                                            }

                                            // The processor's condition, prize, result and
                                            // fulfilled tables replace the form's copies
                                            // wholesale, as copies, so later edits here do not
                                            // touch the processor.
                                            dsCondiciones = procesar.dsCondiciones.Copy();
                                            dsPremios = procesar.dsPremios.Copy();
                                            dtTablaResultadoPromocion = procesar.dtTablaResultadoPromocion.Copy();
                                            dtPromocionesCumplidas = procesar.dtPromocionesCumplidas.Copy();

                                            // Promotions listed in idPromocionesSinTarjeta are
                                            // filtered out of the card run's fulfilled list.
                                            if (idPromocionesSinTarjeta != "")
                                            {
                                                dtPromocionesCumplidas.DefaultView.RowFilter = " idpromociones not in(" + idPromocionesSinTarjeta + ")";
                                                dtPromocionesCumplidas = dtPromocionesCumplidas.DefaultView.ToTable().Copy();
                                            }


                                            //Si hay promociones aplicadas se visualizara el detalle de la misma.
                                            //dsPremios1 y dtPromocionesCumplidasAux son para que se quede las premios completos sin ser tareados para el proceso
                                            dsPremios1 = dsPremios.Copy();
                                            dtPromocionesCumplidasAux = dtPromocionesCumplidas.Copy();

                                            if (dtPromocionesCumplidas.Rows.Count > 0)
                                            {
                                                DataTable dtSoloPromocionesAProcesar = new DataTable();
                                                // Three cases choose the promotions to process. With
                                                // AplicaPromocion set and promocionYESNO Yes, result
                                                // is Yes and only ids from lstPromoCBSintarjeta are
                                                // kept. With promocionYESNO Abort, the barcode
                                                // dialog decides result. In any other case result is
                                                // No and aplicaPromocion is cleared further down.
                                                if (AplicaPromocion && promocionYESNO == DialogResult.Yes)
                                                {
                                                    result = DialogResult.Yes;
                                                    ids = "";
                                                    if (lstPromoCBSintarjeta.Count > 0)
                                                    {
                                                        for (i = 0; i < lstPromoCBSintarjeta.Count; i++)
                                                        {
                                                            if (ids == "") ids = lstPromoCBSintarjeta[i];
                                                            else ids = ids + "," + lstPromoCBSintarjeta[i];

                                                        }
                                                    }
                                                    // If lstPromoCBSintarjeta is empty,
                                                    // dtSoloPromocionesAProcesar stays an empty table
                                                    // while result is still Yes.
                                                    if (ids != "")
                                                    {
                                                        dtPromocionesCumplidas.DefaultView.RowFilter = "idpromociones in(" + ids + ")";
                                                        dtSoloPromocionesAProcesar = dtPromocionesCumplidas.DefaultView.ToTable().Copy();
                                                    }
                                                }
                                                else
                                                {
                                                    if (promocionYESNO == DialogResult.Abort) //notiene que hacer nada solo va a dejar el descuento.
                                                    {
                                                        // Only promotions whose pro_valida_codigo_barra is S
                                                        // or E are handed to the barcode form, together with
                                                        // the full fulfilled list.
                                                        dtPromocionesCumplidas.DefaultView.RowFilter = "pro_valida_codigo_barra='S' or pro_valida_codigo_barra='E'";
                                                        dtSoloPromocionesAProcesar = dtPromocionesCumplidas.DefaultView.ToTable().Copy();

                                                        //Obtener el código de barras respectivo
                                                        frmIngresarCodigoBarra IngCode = new frmIngresarCodigoBarra(dtSoloPromocionesAProcesar, dtPromocionesCumplidas);
                                                        // ShowDialog blocks until the barcode form closes.
                                                        // Its resultado and its own fulfilled table are read
                                                        // afterwards, and only a Yes answer sets
                                                        // aplicaPromocion.
                                                        IngCode.ShowDialog();
                                                        result = IngCode.resultado;

                                                        if (result == DialogResult.Yes) { aplicaPromocion = true; }

                                                        dtSoloPromocionesAProcesar = IngCode.dtPromocionesCumplidas.Copy();

                                                    }
                                                    else result = DialogResult.No;
                                                }

                                                if (result == DialogResult.Yes)
                                                {
                                                    // verificarPromocionesCodigoBarras returns ids of
                                                    // promotions whose barcodes did not check out. The
                                                    // notice appears only when there are such ids and
                                                    // gen.confirmarMensaje also returns true for the
                                                    // processed table.
                                                    List<string> idPromoArt = verificarPromocionesCodigoBarras(dtSoloPromocionesAProcesar);
                                                    if (idPromoArt.Count > 0 && gen.confirmarMensaje(dtSoloPromocionesAProcesar))
                                                    {
                                                        MessageBox.Show("Algunos códigos de barra ingresados no son los correctos.\nO no fueron ingresados.", "Promociones", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                                    }

                                                    // Each failing id is removed from every condition,
                                                    // prize, result and fulfilled table, including the
                                                    // dsPremios1 and dtPromocionesCumplidasAux
                                                    // snapshots, so no later step can grant it. The not
                                                    // in filter holds one id per pass.
                                                    for (i = 0; i < idPromoArt.Count; i++)
                                                    {
                                                        if (dsCondiciones.Tables.Contains("PROMOCION_" + idPromoArt[i]))
                                                            dsCondiciones.Tables.Remove("PROMOCION_" + idPromoArt[i]);

                                                        if (dsPremios.Tables.Contains("PROMOCION_" + idPromoArt[i]))
                                                            dsPremios.Tables.Remove("PROMOCION_" + idPromoArt[i]);

                                                        dtTablaResultadoPromocion.DefaultView.RowFilter = "IDPROMOCIONES not in(" + idPromoArt[i] + ")";
                                                        dtTablaResultadoPromocion = dtTablaResultadoPromocion.DefaultView.ToTable().Copy();

                                                        dtPromocionesCumplidas.DefaultView.RowFilter = "IDPROMOCIONES NOT IN(" + idPromoArt[i] + ")";
                                                        dtPromocionesCumplidas = dtPromocionesCumplidas.DefaultView.ToTable().Copy();

                                                        if (dsPremios1.Tables.Contains("PROMOCION_" + idPromoArt[i]))
                                                            dsPremios1.Tables.Remove("PROMOCION_" + idPromoArt[i]);

                                                        dtPromocionesCumplidasAux.DefaultView.RowFilter = "IDPROMOCIONES NOT IN(" + idPromoArt[i] + ")";
                                                        dtPromocionesCumplidasAux = dtPromocionesCumplidasAux.DefaultView.ToTable().Copy();
                                                    }

                                                    ids = "";
                                                    for (i = 0; i < dtPromocionesCumplidas.Rows.Count; i++)
                                                    {
                                                        if (ids == "")
                                                            ids = dtPromocionesCumplidas.Rows[i]["idpromociones"].ToString();
                                                        else
                                                            ids = ids + "," + dtPromocionesCumplidas.Rows[i]["idpromociones"].ToString();
                                                    }
                                                    // With promotions that need no confirmation present,
                                                    // those ids are taken out of the fulfilled list
                                                    // before the customer check below.
                                                    if (lstPromocionSinPregunta.Count > 0)
                                                    {
                                                        ids = "";
                                                        for (i = 0; i < lstPromocionSinPregunta.Count; i++)
                                                        {
                                                            if (ids == "") ids = lstPromocionSinPregunta[i].ToString();
                                                            else ids = ids + "," + lstPromocionSinPregunta[i].ToString();
                                                        }
                                                        dtPromocionesCumplidas.DefaultView.RowFilter = "idpromociones not in(" + ids + ")";
                                                        dtPromocionesCumplidas = dtPromocionesCumplidas.DefaultView.ToTable();
                                                    }
                                                    // If the removals left nothing to apply, no customer
                                                    // check runs, and aplicaPromocion is cleared only
                                                    // when the no-card fulfilled table is also null or
                                                    // empty.
                                                    if (dtPromocionesCumplidas.Rows.Count > 0)
                                                    {
                                                        // promoMet is given the prize dataset, the fulfilled
                                                        // list and the card discount flag.
                                                        // verificarClientePromociones then decides, for this
                                                        // customer id, whether the merge and total rebuild
                                                        // continue. On false this branch does nothing
                                                        // further.
                                                        promoMet.DsPremios = dsPremios;
                                                        promoMet.DtPromocionesCumplidas = dtPromocionesCumplidas;
                                                        promoMet.esTarjetaDescuento = EsTarjeta;
                                                        if (promoMet.verificarClientePromociones(cedulaCliente))
                                                        {
                                                            dtPromocionesCumplidas = promoMet.dtPromocionesCumplidas.Copy();

                                                            // After prepararTablasPremiosCupon runs, each row of
                                                            // dtArticulosCupon whose TieneCupon is C is switched
                                                            // to S.
                                                            prepararTablasPremiosCupon();
                                                            for (i = 0; i < dtArticulosCupon.Rows.Count; i++)
                                                            {
                                                                if (dtArticulosCupon.Rows[i]["TieneCupon"].ToString() == "C")
                                                                {
                                                                    dtArticulosCupon.Rows[i]["TieneCupon"] = "S";
                                                                }
                                                            }

                                                            // Both discount tables are emptied, and the prize
                                                            // and fulfilled snapshots are retaken from the
                                                            // customer-checked state before the merge.
                                                            dtDescuentosTabla.Rows.Clear();
                                                            dtDescuentosTabla2.Rows.Clear();
                                                            dsPremios1 = dsPremios.Copy();
                                                            dtPromocionesCumplidasAux = dtPromocionesCumplidas.Copy();

                                                            #region Resultado De Descuentos

                                                            ////Resultado de Descuentos sin promocion de tarjeta
                                                            for (i = 0; i < dsCondiciones.Tables.Count; i++)
                                                            {
                                                                try
                                                                {
                                                                    // A card condition table is carried over only if at
                                                                    // least one row has RESULTADO V, and it replaces any
                                                                    // same-named table in the no-card backup. Errors for
                                                                    // a single table are swallowed so the remaining
                                                                    // tables are still processed.
                                                                    aux = dsCondiciones.Tables[i].Copy();
                                                                    aux.DefaultView.RowFilter = "RESULTADO='V'";
                                                                    aux = aux.DefaultView.ToTable();
                                                                    if (aux.Rows.Count > 0)
                                                                    {
                                                                        nombre_tabla = aux.TableName;

                                                                        if (dsCondicionesSinTarjeta.Tables.Contains(nombre_tabla))
                                                                            dsCondicionesSinTarjeta.Tables.Remove(nombre_tabla);
                                                                        dsCondicionesSinTarjeta.Tables.Add(dsCondiciones.Tables[i].Copy());
                                                                    }
                                                                }
                                                                catch (Exception)
                                                                {

                                                                }
                                                            }

                                                            ////detalle de premios sin tarjeta
                                                            for (i = 0; i < dsPremios.Tables.Count; i++)
                                                            {
                                                                    // Every card prize table is carried over, replacing
                                                                    // a same-named table already in the no-card backup.
                                                                    nombre_tabla = dsPremios.Tables[i].TableName;

                                                                    if (dsPremiosSinTarjeta.Tables.Contains(nombre_tabla))
                                                                        dsPremiosSinTarjeta.Tables.Remove(nombre_tabla);
                                                                    dsPremiosSinTarjeta.Tables.Add(dsPremios.Tables[i].Copy());
                                                            }

                                                            ////Tabla del resumen de la factura con promociones
                                                            if (!dtTablaResultadoPromocionSinTarjeta.Columns.Contains("IdPromociones"))
                                                            {
                                                                // If the backup result table lacks an IdPromociones
                                                                // column, it is rebuilt with the card table's
                                                                // columns and no rows, so the imported rows land in
                                                                // matching columns.
                                                                dtTablaResultadoPromocionSinTarjeta = dtTablaResultadoPromocion.Copy();
                                                                dtTablaResultadoPromocionSinTarjeta.Rows.Clear();
                                                            }

                                                            for (i = 0; i < dtTablaResultadoPromocion.Rows.Count; i++)
                                                            {
                                                                    // All card result rows are appended, even when the
                                                                    // same promotion already has rows from the no-card
                                                                    // run.
                                                                    dtTablaResultadoPromocionSinTarjeta.ImportRow(dtTablaResultadoPromocion.Rows[i]);
                                                            }

                                                            ////Tablita con el detalle de las promociones sin tarjeta.
                                                            if (!dtPromocionesCumplidasSinTarjeta.Columns.Contains("IDPROMOCIONES"))
                                                            {
                                                                // The same column rebuild is applied to the
                                                                // fulfilled backup before card rows are added to it.
                                                                dtPromocionesCumplidasSinTarjeta = dtPromocionesCumplidas.Copy();
                                                                dtPromocionesCumplidasSinTarjeta.Rows.Clear();
                                                            }

                                                            for (i = 0; i < dtPromocionesCumplidas.Rows.Count; i++)
                                                            {
                                                                    // A fulfilled card promotion is added only if its id
                                                                    // is not already in the backup; backup 2,4 plus card
                                                                    // 4,6 gives 2,4,6.
                                                                    dtPromocionesCumplidasSinTarjeta.DefaultView.RowFilter = "idpromociones=" + dtPromocionesCumplidas.Rows[i]["idpromociones"].ToString();
                                                                    aux = dtPromocionesCumplidasSinTarjeta.DefaultView.ToTable().Copy();
                                                                    if (aux.Rows.Count == 0)
                                                                        dtPromocionesCumplidasSinTarjeta.ImportRow(dtPromocionesCumplidas.Rows[i]);
                                                            }

                                                            // The merged backups become the current promotion
                                                            // state. dtPremios and dtPremiosCupon_O return to
                                                            // the SinTarjeta copies taken before the card run.
                                                            dsCondiciones = dsCondicionesSinTarjeta.Copy();
                                                            dsPremios = dsPremiosSinTarjeta.Copy();
                                                            dtTablaResultadoPromocion = dtTablaResultadoPromocionSinTarjeta.Copy();
                                                            dtPromocionesCumplidas = dtPromocionesCumplidasSinTarjeta.Copy();
                                                            dsPremios1 = dsPremios.Copy();
                                                            dtPromocionesCumplidasAux = dtPromocionesCumplidas.Copy();
                                                            dtPremios = dtPremiosSinTarjeta.Copy();
                                                            dtPremiosCupon_O = dtPremiosCupon_OSinTarjeta.Copy();

                                                            // The SinTarjeta fields are restored from the local
                                                            // snapshots, so the next call starts from the same
                                                            // no-card baseline rather than from merged data.
                                                            dsCondicionesSinTarjeta = dsCondAux.Copy();
                                                            dsPremiosSinTarjeta = dsPremAux.Copy();
                                                            dtTablaResultadoPromocionSinTarjeta = dtTablaResultadoPromocionAux.Copy();
                                                            dtPromocionesCumplidasSinTarjeta = dtPromocionesCumplidasResp.Copy();
                                                            dtPremiosSinTarjeta = dtPremiosAux.Copy();
                                                            dtPremiosCupon_OSinTarjeta = dtPremiosCupon_OAux.Copy();


                                                            #endregion

                                                            // regresarTotales puts the grid back to its values
                                                            // before discounts, so the card bases are rebuilt
                                                            // from clean totals. total is read from the
                                                            // distributor here and read again after the prize
                                                            // split.
                                                            clsDistrDesc.regresarTotales(ref dgDetalle, IVA1);//regresar los valoes antes de aplicar los descuentos
                                                            total = clsDistrDesc.ValorTotal;
                                                            #region
                                                            // Only when listaprecio is false and pTarjetas is
                                                            // enabled are base0, base12 and valorExtraIva zeroed
                                                            // and aplicret cleared. With aplicret cleared, a
                                                            // later call no longer limits cards by Financiadora.
                                                            // calcularchequetar and calcularretencion(true) then
                                                            // recompute their amounts.
                                                            if (!listaprecio)
                                                            {
                                                                if (pTarjetas.Enabled)
                                                                {
                                                                    base0 = 0;
                                                                    base12 = 0;
                                                                    valorExtraIva = 0;
                                                                    aplicret = false;
                                                                    desdeTarjeta = true;
                                                                    calcularchequetar();
                                                                    calcularretencion(true);
                                                                }
                                                            }

                                                            // When es_factura_alquiler is SI, retention is
                                                            // recomputed, a second time if the branch above also
                                                            // ran.
                                                            if (es_factura_alquiler.Equals("SI"))
                                                                calcularretencion(true);

                                                            #endregion

                                                            //Definir cuales son premios de iva de articulos con cupon (Tarjetas)
                                                            ver_premiosPromociones();

                                                            // For each prize row, one that requires a coupon
                                                            // counts only if TIENECUPON is S, and one that does
                                                            // not require a coupon always counts. The first
                                                            // dtPremiosIva row with the same article code and
                                                            // promotion id decides the bucket. Amounts add onto
                                                            // base0, base12 and valorExtraIva, which were zeroed
                                                            // above only on the pTarjetas branch.
                                                            if (dtPremios != null)
                                                                if (dtPremios.Rows.Count > 0)
                                                                {
                                                                    for (i = 0; i < dtPremios.Rows.Count; i++)
                                                                    {
                                                                        if (dtPremios.Rows[i]["REQUIERECUPON"].ToString() == "S")
                                                                        {
                                                                            if (dtPremios.Rows[i]["TIENECUPON"].ToString() == "S")
                                                                            {
                                                                                for (j = 0; j < dtPremiosIva.Rows.Count; j++)
                                                                                {
                                                                                    if ((dtPremios.Rows[i]["CODIGOARTICULO"].ToString() == dtPremiosIva.Rows[j]["CODIGOARTICULO"].ToString()))
                                                                                    {
                                                                                        if (dtPremios.Rows[i]["idpromociones"].ToString() == dtPremiosIva.Rows[j]["IDPROMOCIONES"].ToString())
                                                                                        {
                                                                                            switch (dtPremiosIva.Rows[j]["iva"].ToString())
                                                                                            {
                                                                                                // iva 0 adds the whole VTotal to base0, iva 1 splits
                                                                                                // it between base12 and valorExtraIva, and any other
                                                                                                // code adds nothing. The outer break ends the search
                                                                                                // after the first match.
                                                                                                case "0": //solo incluirlos en la variable base0 (No poseen IVA) }
                                                                                                    base0 += decimal.Parse(dtPremios.Rows[i]["VTotal"].ToString());
                                                                                                    break;

                                                                                                case "1": //va en la base 12 y en el valor extra...
                                                                                                    // Prize totals are rounded to 4 decimals and split
                                                                                                    // into untaxed and tax parts. Example with IVA1 12:
                                                                                                    // 11.20 / 1.12 = 10.0000 goes to base12, and 11.20 -
                                                                                                    // 10.0000 = 1.2000 goes to valorExtraIva.
                                                                                                    base12Aux = Math.Round(decimal.Parse(dtPremios.Rows[i]["VTotal"].ToString()), 4);
                                                                                                    base12Aux = Math.Round((base12Aux / (1 + IVA1 / 100)), 4);
                                                                                                    base12 += base12Aux;
                                                                                                    // The tax part is taken as the rounded difference,
                                                                                                    // so base12Aux plus this amount equals VTotal
                                                                                                    // rounded to four places, with no cent lost in the
                                                                                                    // split.
                                                                                                    base12Aux = Math.Round(decimal.Parse(dtPremios.Rows[i]["VTotal"].ToString()) - base12Aux, 4);
                                                                                                    valorExtraIva += base12Aux;
                                                                                                    break;
                                                                                            }
                                                                                            break;
                                                                                        }
                                                                                    }
                                                                                }
                                                                            }
                                                                        }
                                                                        else //artículos que no tienen cupón...
                                                                        {
                                                                            // Prizes that need no coupon use the same
                                                                            // first-match lookup and the same split between
                                                                            // base0, base12 and valorExtraIva.
                                                                            for (j = 0; j < dtPremiosIva.Rows.Count; j++)
                                                                            {
                                                                                if ((dtPremios.Rows[i]["CODIGOARTICULO"].ToString() == dtPremiosIva.Rows[j]["CODIGOARTICULO"].ToString()))
                                                                                {
                                                                                    if (dtPremios.Rows[i]["idpromociones"].ToString() == dtPremiosIva.Rows[j]["IDPROMOCIONES"].ToString())
                                                                                    {
                                                                                        switch (dtPremiosIva.Rows[j]["iva"].ToString())
                                                                                        {
                                                                                            case "0": //solo incluirlos en la variable base0 (No poseen IVA) }
                                                                                                base0 += decimal.Parse(dtPremios.Rows[i]["VTotal"].ToString());
                                                                                                break;

                                                                                            case "1": //va en la base 12 y en el valor extra...
                                                                                                base12Aux = Math.Round(decimal.Parse(dtPremios.Rows[i]["VTotal"].ToString()), 4);
                                                                                                base12Aux = Math.Round((base12Aux / (1 + IVA1 / 100)), 4);
                                                                                                base12 += base12Aux;
                                                                                                base12Aux = Math.Round(decimal.Parse(dtPremios.Rows[i]["VTotal"].ToString()) - base12Aux, 4);
                                                                                                valorExtraIva += base12Aux;
                                                                                                break;
                                                                                        }
                                                                                        break;
                                                                                    }
                                                                                }
                                                                            }
                                                                        }
                                                                    }
                                                                }

                                                            // ValorIva is the tax on the distributor's taxed
                                                            // subtotal. The card figures then add the prize base
                                                            // and prize tax, rounded to two places away from
                                                            // zero. For example, SubtotalIva 100, IVA1 12,
                                                            // base12 10 and valorExtraIva 1.20 give a base of
                                                            // 110.00, tax of 13.20 and a card minimum of 123.20.
                                                            ValorIva = clsDistrDesc.SubtotalIva * (IVA1 / 100);
                                                            ValorSubtotalIva = clsDistrDesc.SubtotalIva;
                                                            total = clsDistrDesc.ValorTotal;
                                                            ValorIva_tarjetas = ValorIva;
                                                            ValorSubtotalIva_tarjetas = ValorSubtotalIva;

                                                            //utilizo esta variable para ver si hay productos con cupon, estos van aparte para el calculo satinado para evitar faltantes
                                                            ValorIva_tarjetas = Math.Round(ValorIva_tarjetas + valorExtraIva, 2, MidpointRounding.AwayFromZero);
                                                            ValorSubtotalIva_tarjetas = Math.Round(ValorSubtotalIva_tarjetas + base12, 2, MidpointRounding.AwayFromZero);

                                                            valorSubtotalNoIva_tarjetas = clsDistrDesc.SubtotalNoIva;
                                                            valorSubtotalNoIva_tarjetas = Math.Round(valorSubtotalNoIva_tarjetas + base0, 2, MidpointRounding.AwayFromZero);

                                                            // The card minimum is the card taxed base plus its
                                                            // tax. Both figures are also written to lblbase12,
                                                            // lbliva and lblminimotarjeta.
                                                            valormontominimo_tarjeta = Math.Round(ValorSubtotalIva_tarjetas + ValorIva_tarjetas, 2, MidpointRounding.AwayFromZero);
                                                            lblbase12.Text = Math.Round(ValorSubtotalIva_tarjetas, 2, MidpointRounding.AwayFromZero).ToString();
                                                            lbliva.Text = Math.Round(ValorIva_tarjetas, 2, MidpointRounding.AwayFromZero).ToString();
                                                            lblminimotarjeta.Text = valormontominimo_tarjeta.ToString();
                                                            // This uses the invoice total still shown, because
                                                            // txtTotalFactura is rewritten from total plus
                                                            // valorExtra only afterwards. The same subtraction
                                                            // is repeated after either cent adjustment below.
                                                            valorSubtotalNoIva_tarjetas = Math.Round((Convert.ToDecimal(txtTotalFactura.Text)) - Convert.ToDecimal(lblminimotarjeta.Text), 2, MidpointRounding.AwayFromZero);
                                                            lblbase0.Text = Math.Round(valorSubtotalNoIva_tarjetas, 2, MidpointRounding.AwayFromZero).ToString();
                                                            txtTotalFactura.Text = Math.Round((total + valorExtra), 2, MidpointRounding.AwayFromZero).ToString();

                                                            // When EsCalravex is set, valorPorcentajeProformaDif
                                                            // is taken off the shown total, which is then
                                                            // rounded to four places rather than two.
                                                            if (EsCalravex)
                                                                txtTotalFactura.Text = (Math.Round((Convert.ToDecimal(txtTotalFactura.Text) - valorPorcentajeProformaDif), 4)).ToString();

                                                            //Validar que la suma de las formas de pagos no sean mayor al valor de la factura
                                                            decimal sumaPagos = 0;
                                                            // The cash box becomes the invoice total minus every
                                                            // valor_pagado already in dtFormasPago; a total of
                                                            // 150 with 100 paid leaves 50.
                                                            for (int m = 0; m < dtFormasPago.Rows.Count; m++)
                                                                sumaPagos += Convert.ToDecimal(dtFormasPago.Rows[m]["valor_pagado"].ToString());

                                                            txtEfectivo.Text = (Convert.ToDecimal(txtTotalFactura.Text) - sumaPagos).ToString();

                                                            // If rounding pushed the card minimum above the
                                                            // invoice total, the taxed base drops one cent and
                                                            // the tax and minimum are recomputed. For example,
                                                            // base 100.00 at IVA1 12 gives 112.00; with a total
                                                            // of 111.99 the base becomes 99.99, the tax 11.9988
                                                            // rounds to 12.00, and the minimum becomes 111.99.
                                                            // Only one cent is removed per call.
                                                            if (valormontominimo_tarjeta > Convert.ToDecimal(txtTotalFactura.Text))
                                                            {
                                                                ValorSubtotalIva_tarjetas = ValorSubtotalIva_tarjetas - Convert.ToDecimal(0.01);
                                                                ValorIva_tarjetas = (Math.Round(ValorSubtotalIva_tarjetas * (IVA1 / 100), 2, MidpointRounding.AwayFromZero));
                                                                valormontominimo_tarjeta = Math.Round(ValorSubtotalIva_tarjetas + ValorIva_tarjetas, 2, MidpointRounding.AwayFromZero);
                                                                lblbase12.Text = Math.Round(ValorSubtotalIva_tarjetas, 2, MidpointRounding.AwayFromZero).ToString();
                                                                lbliva.Text = Math.Round(ValorIva_tarjetas, 2, MidpointRounding.AwayFromZero).ToString();
                                                                lblminimotarjeta.Text = valormontominimo_tarjeta.ToString();
                                                                valorSubtotalNoIva_tarjetas = Math.Round((Convert.ToDecimal(txtTotalFactura.Text)) - Convert.ToDecimal(lblminimotarjeta.Text), 2, MidpointRounding.AwayFromZero);
                                                                lblbase0.Text = Math.Round(valorSubtotalNoIva_tarjetas, 2, MidpointRounding.AwayFromZero).ToString();
                                                            }
                                                            else if ((valormontominimo_tarjeta != 0) && (valormontominimo_tarjeta < Convert.ToDecimal(txtTotalFactura.Text)))
                                                            {
                                                                decimal auxIVA = 0;
                                                                // When the minimum is nonzero but below the total,
                                                                // one cent is added to the base only if the rounded
                                                                // tax stays the same. Base 100.00 with tax 12.00
                                                                // gives 100.01 × 0.12 = 12.0012, still 12.00, so the
                                                                // base becomes 100.01 and the minimum 112.01. Base
                                                                // 100.04 would lift the tax to 12.01, so nothing
                                                                // changes.
                                                                auxIVA = Math.Round((ValorSubtotalIva_tarjetas + Convert.ToDecimal(0.01)) * (IVA1 / 100), 2, MidpointRounding.AwayFromZero);
                                                                if (auxIVA == ValorIva_tarjetas)
                                                                {
                                                                    ValorSubtotalIva_tarjetas = ValorSubtotalIva_tarjetas + Convert.ToDecimal(0.01);
                                                                    ValorIva_tarjetas = (Math.Round(ValorSubtotalIva_tarjetas * (IVA1 / 100), 2, MidpointRounding.AwayFromZero));
                                                                    valormontominimo_tarjeta = Math.Round(ValorSubtotalIva_tarjetas + ValorIva_tarjetas, 2, MidpointRounding.AwayFromZero);
                                                                    lblbase12.Text = Math.Round(ValorSubtotalIva_tarjetas, 2, MidpointRounding.AwayFromZero).ToString();
                                                                    lbliva.Text = Math.Round(ValorIva_tarjetas, 2, MidpointRounding.AwayFromZero).ToString();
                                                                    lblminimotarjeta.Text = valormontominimo_tarjeta.ToString();
                                                                    valorSubtotalNoIva_tarjetas = Math.Round((Convert.ToDecimal(txtTotalFactura.Text)) - Convert.ToDecimal(lblminimotarjeta.Text), 2, MidpointRounding.AwayFromZero);
                                                                    lblbase0.Text = Math.Round(valorSubtotalNoIva_tarjetas, 2, MidpointRounding.AwayFromZero).ToString();

                                                                }
                                                            }

                                                            if (txtEfectivo.Text != "")
                                                            {
                                                                // The card value is rebuilt from the new cash figure
                                                                // minus vuelto. Cash 60 and card 50 at the start
                                                                // give vuelto 10, so a new cash figure of 55 makes
                                                                // the card 45.
                                                                valorEfectivo = decimal.Parse(txtEfectivo.Text);
                                                                valorTarjeta = valorEfectivo - vuelto;

                                                                txtvalortarjeta.Text = valorTarjeta.ToString();
                                                            }
                                                            // esClienteEspecifico is set true just before the
                                                            // test, so the discount summary opens whenever
                                                            // totalDescuento is positive, after that total is
                                                            // rounded to two places.
                                                            esClienteEspecifico = true;
                                                            if (totalDescuento > 0 && esClienteEspecifico)
                                                            {
                                                                totalDescuento = Math.Round(totalDescuento, 2, MidpointRounding.AwayFromZero);
                                                                frmVerPromocionesDescuento verDescuentos = new frmVerPromocionesDescuento(dtDescuentosTabla);
                                                                verDescuentos.ShowDialog();
                                                            }
                                                        }
                                                    }
                                                    else if (dtPromocionesCumplidasSinTarjeta == null || dtPromocionesCumplidasSinTarjeta.Rows.Count == 0)
                                                        aplicaPromocion = false;
                                                }
                                                else
                                                {
                                                    // Reached when no promotions were chosen for
                                                    // processing or the barcode dialog did not answer
                                                    // Yes.
                                                    aplicaPromocion = false;
                                                }
                                            }
                                            else if (dtPromocionesCumplidasSinTarjeta == null || dtPromocionesCumplidasSinTarjeta.Rows.Count == 0)
                                                aplicaPromocion = false;
                                        }
                                    }
                                    else aplicaPromocion = false;
                                }
                                else
                                {
                                    // A card refused by the Financiadora rule ends the method at
                                    // once. The number and tracks are cleared, and no totals need
                                    // restoring because nothing has been changed yet.
                                    MessageBox.Show("No puede aplicar forma de pago de retención si la tarjeta no es de débito", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                    //DEVOLVER VALORES
                                    txtNoTarjeta.Clear();
                                    this.trackII = this.trackI = "";
                                    return;
                                }
                            }

                            // valorEfectivo is the cash figure. On the promotion path it was reset
                            // to the invoice total less earlier payments. A card value above it is
                            // refused, and regresarValoresconDescuento puts the totals back.
                            if (valorTarjeta > valorEfectivo)
                            {
                                MessageBox.Show("El valor de la tarjeta es mayor al total de la Factura", "Información...!!!", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                //DEVOLVER VALORES
                                txtNoTarjeta.Clear();
                                this.trackII = this.trackI = "";
                                aplica = false;
                                regresarValoresconDescuento();
                            }
                            else if (valorTarjeta != total) // si el valor de la tarjeta es mas pequeño que el valor total de la factura...
                            {
                                // A card value that differs from total asks whether the
                                // difference, cash minus card, becomes a cash payment; cash 50 and
                                // card 30 show 20. Yes lets the charge go ahead, and No resets
                                // numEnter, the card entry and the totals.
                                DialogResult opcion;

                                opcion = MessageBox.Show("La diferencia [" + (valorEfectivo - valorTarjeta) + "] será tomado como forma de pago EFECTIVO...", "Información!!!", MessageBoxButtons.YesNo, MessageBoxIcon.Information);
                                // Compares the enum name, which is Yes only for DialogResult.Yes.
                                if (opcion.ToString().Equals("Yes"))
                                    aplica = true;
                                else
                                {
                                    numEnter = 0;
                                    //DEVOLVER VALORES
                                    txtNoTarjeta.Clear();
                                    this.trackII = this.trackI = "";
                                    aplica = false;
                                    regresarValoresconDescuento();
                                }
                            }
                            else
                            {
                                // A card value equal to total needs no prompt and goes straight to
                                // the charge.
                                aplica = true;
                            }
                        }
                        catch (Exception er)
                        {
                            // Any error from parsing, promotion processing or the total rebuild
                            // ends here. The details are shown, numEnter is reset, the card entry
                            // is cleared and the totals are restored, so aplica is false and no
                            // charge is sent.
                            MessageBox.Show("Error en el Valor de la tarjeta Verifique " + er.Message + "  " + er.StackTrace + "  " + er.Source, "Información...!!!", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            numEnter = 0;
                            //DEVOLVER VALORES
                            txtNoTarjeta.Clear();
                            this.trackII = this.trackI = "";
                            aplica = false;
                            regresarValoresconDescuento();
                        }
                        // The card is routed and charged only when aplica is true. Every reset
                        // path above leaves it false.
                        if (aplica)
                        {
                            string Respuesta_DataFast;

                            #region Data Fast

                            // EnrutamientoSwitch decides from the first track. A reply of
                            // nohacernada means no charge: the tracks and every card selection
                            // field are cleared, panel3 is re-enabled and the totals restored.
                            Respuesta_DataFast = EnrutamientoSwitch(trackI);

                            if (Respuesta_DataFast.Equals("nohacernada"))//solo cambiar de tarjeta)
                            {
                                this.trackII = this.trackI = "";//limpio los track 
                                txtNoTarjeta.Text = "";
                                panel3.Enabled = true;
                                this.tipocreditoescogio = plazoescogio = tarjetaescogio = nombretarjeta = tipocreditovtc = bancotarjeta = "";

                                regresarValoresconDescuento();
                            }
                            else
                            {
                                // Both tracks must be present. Otherwise the tracks are cleared
                                // and the totals restored without any charge.
                                if ((trackI != "") && (trackII != ""))
                                {
                                    // Drops the first and last characters of the first track, so a
                                    // 10-character track keeps characters 1 to 8. A one-character
                                    // track makes Substring throw into the outer catch.
                                    trackI = trackI.Substring(1, trackI.Length - 2);
                                    // Clases.Medianet is built from strUbicacionLogicaNegocios,
                                    // objConexion, strOficina and strCaja. valorTarjetaCredito is
                                    // read back from the card box, which the promotion path may
                                    // have rewritten.
                                    Clases.Medianet consumo = new Clases.Medianet(strUbicacionLogicaNegocios, objConexion, strOficina, strCaja);
                                    valorTarjetaCredito = Convert.ToDecimal(txtvalortarjeta.Text);

                                    // numeromeses defaults to 00 when no term was chosen and is
                                    // forced to 00 when tipocredito is 00. Convert.ToInt32 later
                                    // turns a value such as 03 into 3.
                                    tipocredito = tipocreditoescogio;
                                    numeromeses = plazoescogio;
                                    if (numeromeses == "") numeromeses = "00";
                                    if (tipocredito == "00") numeromeses = "00";

                                    // panel3 is disabled before the charge. Only the failure path
                                    // re-enables it, so after approval it stays disabled.
                                    panel3.Enabled = false;
                                    // valorConsumo is the card amount less the card tax, rounded
                                    // to two places; 123.20 minus 13.20 gives 110.00. It is
                                    // printed as VALOR_CONSUMO on the voucher.
                                    decimal valorConsumo = Math.Round((valorTarjetaCredito - ValorIva_tarjetas), 2, MidpointRounding.AwayFromZero);


                                    // The untaxed part sent with the charge is the card amount
                                    // beyond the card minimum, clamped at zero. A card of 150 with
                                    // a minimum of 123.20 gives 26.80, while a card of 100 gives
                                    // 0.
                                    valorSubtotalNoIva_tarjetas = Math.Round((Convert.ToDecimal(txtvalortarjeta.Text) - Convert.ToDecimal(lblminimotarjeta.Text)), 2, MidpointRounding.AwayFromZero);
                                    if (valorSubtotalNoIva_tarjetas < 0) valorSubtotalNoIva_tarjetas = 0;

                                    // ProcesarTarjeta receives the credit type, the months, both
                                    // tracks, the typed authorization code, the card amount, the
                                    // card tax, the taxed base and the untaxed base. The first
                                    // three amounts are rounded to two places. Only a true result
                                    // builds the voucher and records the payment.
                                    if (consumo.ProcesarTarjeta(tipocredito, Convert.ToInt32(numeromeses), trackII, trackI, txtCodAutorizacion.Text, Math.Round(valorTarjetaCredito, 2, MidpointRounding.AwayFromZero), Math.Round(ValorIva_tarjetas, 2, MidpointRounding.AwayFromZero), Math.Round(ValorSubtotalIva_tarjetas, 2, MidpointRounding.AwayFromZero), valorSubtotalNoIva_tarjetas))
                                    {
                                        // dtDataFast keeps the reply. Its first row supplies the
                                        // audit number, authorization, batch, card number and the
                                        // voucher fields, and it is read without a row count
                                        // check.
                                        dtDataFast = consumo.dtrespuesta;
                                        esTarjetaCreditoAutomatico = true;
                                        // esTarjetaCreditoAutomatico marks the payment as obtained
                                        // through the automatic charge, and the card number box is
                                        // locked against further entry.
                                        txtNoTarjeta.Enabled = false;
                                        txtNoVoucher.Text = dtDataFast.Rows[0]["numero_auditoria"].ToString();
                                        txtAutorizacionTar.Text = dtDataFast.Rows[0]["numero_autorizacion"].ToString();
                                        txtLoteTar.Text = dtDataFast.Rows[0]["lote"].ToString();

                                        #region Tarjeta Ingresada de Formas Manuales

                                        String ntarjeta;
                                        String primerosDigitos;
                                        String ultimosDigitos;
                                        String digitosOcultos;
                                        int posicion;

                                        ntarjeta = dtDataFast.Rows[0]["numero_tarjeta"].ToString();

                                        // The printed number keeps the first and last four
                                        // characters and replaces the rest with X; a 16-digit
                                        // number shows four digits, eight X and four digits. A
                                        // number shorter than four characters makes Substring
                                        // throw.
                                        primerosDigitos = ntarjeta.Substring(0, 4);
                                        ultimosDigitos = ntarjeta.Substring(ntarjeta.Length - 4, 4);
                                        digitosOcultos = "";
                                        for (posicion = 0; posicion < ntarjeta.Length - primerosDigitos.Length - ultimosDigitos.Length; posicion++)
                                            digitosOcultos += "X";
                                        txtNoTarjeta.Clear();
                                        // txtTarjetaManual receives the full number from the
                                        // reply, while numtarX holds the masked form used on the
                                        // voucher.
                                        txtTarjetaManual.Text = dtDataFast.Rows[0]["numero_tarjeta"].ToString();
                                        numtarX = primerosDigitos + digitosOcultos + ultimosDigitos;

                                        #endregion

                                        // The phone box gets a fixed value, and the audit and
                                        // authorization numbers are also kept in fields for later
                                        // use outside this method.
                                        txtTelefonoTar.Text = "0000000";
                                        numero_auditoria = dtDataFast.Rows[0]["NUMERO_AUDITORIA"].ToString();
                                        numero_autorizacion = dtDataFast.Rows[0]["NUMERO_AUTORIZACION"].ToString();

                                        #region Datos Voucher

                                        // One voucher row is appended per approved charge. The
                                        // company, address and phone columns stay blank, and
                                        // NUM_TARJETA is the masked numtarX.
                                        fila = dtVoucher.NewRow();
                                        fila["COMPANIA"] = "";
                                        fila["DIRECCION_MATRIZ"] = "";
                                        fila["DIRECCION_CIUDAD"] = "";
                                        fila["TELEFONO"] = "";
                                        fila["CIUDAD_PAIS"] = "";
                                        fila["CAP_ELECTRONICA"] = "CAPTURA ELECTRONICA";
                                        fila["DATA_FAST"] = "* " + dtDataFast.Rows[0]["red"].ToString() + " *";
                                        fila["LOTE"] = dtDataFast.Rows[0]["lote"].ToString();
                                        fila["CAJA"] = dtDataFast.Rows[0]["caja"].ToString();
                                        fila["TID"] = dtDataFast.Rows[0]["tid"].ToString();
                                        fila["NUM_TARJETA"] = numtarX;
                                        fila["FECHA_VENCIMIENTO"] = dtDataFast.Rows[0]["fecha_caducidad"].ToString();
                                        fila["NUM_AUDITORIA"] = dtDataFast.Rows[0]["numero_auditoria"].ToString();
                                        fila["ADQUIRIENTE"] = dtDataFast.Rows[0]["adquiriente"].ToString();
                                        // FECHA_COMPRA joins the first ten characters of
                                        // fecha_aprobacion with hora_aprobacion and parses them as
                                        // one DateTime. Text that does not parse throws into the
                                        // outer catch after the charge has already been approved.
                                        fila["FECHA_COMPRA"] = Convert.ToDateTime(dtDataFast.Rows[0]["fecha_aprobacion"].ToString().Substring(0, 10) + " " + dtDataFast.Rows[0]["hora_aprobacion"].ToString());
                                        fila["AUTORIZACION"] = dtDataFast.Rows[0]["numero_autorizacion"].ToString();

                                        decimal valorvoucher, ivavoucher, interesvoucher, totalVoucher;
                                        // VALOR_TOTAL is the reply's VALOR plus INTERES, so 123.20
                                        // and 5.00 give 128.20, with IVA not added again. The base
                                        // and tax columns come from the form's card figures, not
                                        // from the reply.
                                        valorvoucher = cambiaraDecimal(dtDataFast.Rows[0]["VALOR"].ToString());
                                        ivavoucher = cambiaraDecimal(dtDataFast.Rows[0]["IVA"].ToString());
                                        interesvoucher = cambiaraDecimal(dtDataFast.Rows[0]["INTERES"].ToString());
                                        totalVoucher = valorvoucher + interesvoucher;
                                        fila["VALOR_COMPRA"] = valorvoucher;
                                        fila["VALOR_CONSUMO"] = valorConsumo;
                                        fila["BASESINIVA"] = valorSubtotalNoIva_tarjetas;
                                        fila["BASOCONIVA"] = ValorSubtotalIva_tarjetas;
                                        fila["IVA"] = ValorIva_tarjetas;
                                        fila["INTERES"] = interesvoucher;
                                        fila["VALOR_TOTAL"] = totalVoucher;
                                        // LEYENDA is the fixed printed text followed by the
                                        // reply's mensaje.
                                        fila["LEYENDA"] = "Debo y Pagaré‚ al emisor incondicionalmente, y sin protesto el total de este pagaré‚ más los intereses y cargos por servicio. En caso de mora pagaré la tasa máxima autorizada por el emisor. \n Declaro que el producto de esta Transacción no será utilizado en actividades de lavado de dinero y activo (Ley 108) \n\n " + dtDataFast.Rows[0]["mensaje"].ToString();
                                        fila["NUMERO_IDCLIENTE"] = "";
                                        fila["NOMBRE_CLIENTE"] = dtDataFast.Rows[0]["nombre_cliente"].ToString();
                                        fila["TIPO_IMPRESION"] = "ORIGINAL";
                                        fila["TIPO_CREDITO"] = nombrediferido;
                                        fila["NUM_MESES"] = plazoescogio;

                                        dtVoucher.Rows.Add(fila);

                                        #endregion

                                        // The form is saved with FunGrabar only when
                                        // AgregarFormaPAgoTrajeta, given the red value from the
                                        // reply, returns true.
                                        if (AgregarFormaPAgoTrajeta(dtDataFast.Rows[0]["red"].ToString()))
                                            FunGrabar();

                                    }
                                    else
                                    {
                                        // A declined or failed charge clears the tracks and every
                                        // card choice field, re-enables panel3, shows the
                                        // Clases.Medianet error text and restores the discounted
                                        // totals.
                                        txtNoTarjeta.Text = "";
                                        this.trackII = this.trackI = "";//limpio los track 
                                        panel3.Enabled = true;
                                        this.nombrediferido = this.tipocreditovtc = this.bancotarjeta = this.nombretarjeta = this.tipocreditoescogio = this.plazoescogio = this.tarjetaescogio = "";

                                        MessageBox.Show(consumo.msg_error);

                                        regresarValoresconDescuento();
                                    }

                                }
                                else
                                {
                                    this.trackII = this.trackI = "";
                                    panel3.Enabled = true;
                                    regresarValoresconDescuento();
                                }
                            }

                            #endregion

                        }
                    }
                    else
                    {
                        // Amount below the minimum: no promotion or charge work runs. panel3 is
                        // re-enabled, the message shows the current minimum, and the reply table,
                        // tracks and card choice fields are cleared.
                        panel3.Enabled = true;
                        lblMensaje.Text = "";
                        MessageBox.Show("[Error T4]El valor mínimo a pagar con tarjeta debe ser " + valormontominimo_tarjeta.ToString(), "INFORMACIÓN...!!!", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        numEnter = 0;
                        txtNoTarjeta.Text = "";
                        dtDataFast = null;

                        this.trackII = this.trackI = "";
                        this.tipocreditovtc = this.bancotarjeta = this.nombretarjeta = this.tipocreditoescogio = this.plazoescogio = this.tarjetaescogio = "";
                    }
                }
                else
                {
                    // Empty card amount: the same reset as the below-minimum case, with a prompt
                    // to enter the value.
                    panel3.Enabled = true;
                    lblMensaje.Text = "";
                    MessageBox.Show("Ingrese el Valor a Pagar con la Tarjeta.....!!!!", "INFORMACIÓN...!!!", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    numEnter = 0;
                    txtNoTarjeta.Text = "";
                    dtDataFast = null;

                    this.trackII = this.trackI = "";
                    this.tipocreditovtc = this.bancotarjeta = this.nombretarjeta = this.tipocreditoescogio = this.plazoescogio = this.tarjetaescogio = "";
                }
            }
            catch (Exception er)
            {
                // Catches failures outside the inner handler, such as a non-numeric card amount, a
                // bad track, errors thrown by the charge call or errors while building the
                // voucher. It re-enables panel3 and shows the message, leaving the tracks and
                // totals untouched.
                panel3.Enabled = true;
                lblMensaje.Text = "";
                MessageBox.Show("Error: " + er.Message, "ERROR!!!", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        } 
        #endregion
    }
}
