using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

using System.Xml.XPath;
using System.Xml.Schema;

using FormasPago.Clases;
using Promociones;
using Promociones.Clases;
using Promociones.CodigoBarra;
using Promociones.ClasesForer;
using Reportes = Promociones.Reportes;

namespace FormasPago
{
    public partial class frmClienteEfectivo : Form
    {
        /// <summary>
        /// Takes no arguments and returns nothing: inputs come from form controls and fields, and
        /// results are left in fields such as dsCondiciones, dsPremios, dtPromocionesCumplidas,
        /// dtTablaResultadoPromocion, dtResultadoCupoPromociones and aplicaPromocion. The saved
        /// copies dsPremios1 and dtPromocionesCumplidasStatic are copied without null checks on
        /// both main paths, so they must exist before the call.
        /// </summary>
        private void Promociones()
        {
            /*CARGA LAS PROMOCIONES CON FORMATO DE CE*/
            DataTable dtClienteEncabezado;
            // Holds one row per promotion from the stored procedure, with EstadoComparacion
            // deciding whether a promotion is kept ('S') or excluded ('N') for this customer.
            DataTable dtValorFactura;
            // Scratch dataset used twice in a row, first to rebuild dsCondiciones and then to
            // rebuild dsPremios, each time with only the tables of the promotions that remain.
            DataSet dsTemporalCondiciones;
            bool mostrarMensaje = false;
            // Becomes true when this call adds new promotions or a barcode check leaves some
            // standing; the discount summary dialog near the end depends on it.
            bool mostrarMensajeFactura = false;
            // Built up front but only configured and used in the final stage, after the met
            // promotion list is settled.
            PromocionesMethodos pm = new PromocionesMethodos(UbicacionLogicaNegocios, Conexion, dsTablasPromociones);

            // Comma-separated ids returned by the processor, used to replace the rows for those
            // ids in DtValorPorPromocion.
            string listaNotFiltrar = "";
            // Comma-separated ids of promotions to exclude for this customer. It starts as every
            // 'D'/'V' promotion and is narrowed to the 'N' rows when the stored procedure answers,
            // e.g. "4,7" produces the filter "idpromociones not in(4,7)".
            string listaPromocionPorCliente = "";
            // Full evaluation only runs when no client is selected; the else branch just restores
            // prizes and met promotions from their saved copies.
            if (!clienteSeleccionado)
            {
                // Drops every promotion data row whose Valor text contains "9999999" anywhere.
                // ToTable then rebuilds the table from the visible rows only, so the filter is
                // built into the data instead of remaining on a view.
                dtDatosPromociones.DefaultView.RowFilter = "Valor not like'%9999999%'";
                dtDatosPromociones = dtDatosPromociones.DefaultView.ToTable();
                
                // The header gets its own deep copy of the promotion tables, so anything it
                // changes in them does not reach dsTablasPromociones.
                clsEncabezado encabezado = new clsEncabezado(ipServerFarmacia,strUsuario,strOficina,strSucursal);
                encabezado.DsTablasPromociones=dsTablasPromociones.Copy();

                // The phone number is read from the first row of dtClientes, so that table must
                // hold at least one row or the indexer throws.
                dtClienteEncabezado = encabezado.cargarDatosCliente(txtnombres.Text, txtdireccion.Text, txtcedula.Text, dtClientes.Rows[0]["num_fono1"].ToString());

                // Merge with MissingSchemaAction.Add adds the promotion columns that the header
                // table lacks, so the combined table handed to the processor carries both the
                // client and the promotion columns.
                dtClienteEncabezado.Merge(dtDatosPromociones, true, MissingSchemaAction.Add);


                // With no promotion tables loaded, nothing is evaluated and aplicaPromocion is
                // cleared in the matching else branch.
                if (dsTablasPromociones.Tables.Count > 0)
                {
                    
                    // dgDetalle is passed by ref, so the processor can replace the grid reference
                    // that this form holds.
                    procesar = new clsProcesarDatos(dtClienteEncabezado, dsTablasPromociones, ipServerFarmacia, strUsuario, strOficina, strSucursal, ref dgDetalle);
                    // decimal.Parse uses the current culture and throws FormatException on
                    // non-numeric text. ValorFacturaPVP is turned into a string and parsed back so
                    // it fits the decimal property.
                    procesar.DesdeLoadCE = false;
                    procesar.ValorFactura = decimal.Parse(txtTotalFactura.Text);
                    procesar.ValorFacturaPVP = decimal.Parse(ValorFacturaPVP.ToString());
                    // The returned flag gates the whole per-customer and new-promotion stage
                    // below; the processor's other results are read from its properties
                    // afterwards.
                    bool imprimir = procesar.iniciarProceso();

                    // This field is reused later as scratch space for per-id lookups, so its value
                    // here only matters for building the list below.
                    dtValorPorPromocionAux = procesar.DtValorPorPromocion;

                    // Builds the id list without a leading comma, e.g. rows with ids 4 and 7 give
                    // "4,7".
                    for (int i = 0; i < dtValorPorPromocionAux.Rows.Count; i++)
                    {
                        if (listaNotFiltrar == "")
                            listaNotFiltrar = dtValorPorPromocionAux.Rows[i]["idPromociones"].ToString();
                        else
                            listaNotFiltrar = listaNotFiltrar + "," + dtValorPorPromocionAux.Rows[i]["idPromociones"].ToString();
                    }
                    // Rows for ids the processor just returned are filtered out and the fresh rows
                    // merged in, so each id keeps only its newest values. This only happens when
                    // DtValorPorPromocion already exists and has rows; otherwise none of the fresh
                    // values are taken over here.
                    if (DtValorPorPromocion != null)
                    {
                        if (DtValorPorPromocion.Rows.Count > 0)
                        {
                            if (listaNotFiltrar != "")
                            {
                                DtValorPorPromocion.DefaultView.RowFilter = "idPromociones not in(" + listaNotFiltrar + ")";
                                DtValorPorPromocion = DtValorPorPromocion.DefaultView.ToTable();
                                DtValorPorPromocion.Merge(dtValorPorPromocionAux);
                            }
                        }
                    }
                    // Reused later, first as a comma-separated id list and then as a
                    // "PROMOCION_<id>" table name.
                    string listaIdPromocionesTerminadas = "";

                    // Working copies are restored from the saved snapshots on every call, so the
                    // pruning below changes only the working versions; saved copies are changed
                    // only where barcodes are rejected.
                    dsPremios = dsPremios1.Copy();

                    dtPromocionesCumplidas = dtPromocionesCumplidasStatic.Copy();




                    // When the processor returns false, the working met list stays exactly as
                    // restored from the snapshot.
                    if (imprimir)
                    {
                        // Without a PV_PROMOCIONES table the exclusion list stays empty and
                        // nothing is pruned.
                        if (dsTablasPromociones.Tables.Contains("PV_PROMOCIONES"))
                        {
                            DataRow row;
                            DataTable dtPromociones = dsTablasPromociones.Tables["PV_PROMOCIONES"].Copy();
                            // Only 'D' and 'V' promotions are checked per customer. By default all
                            // of them are excluded, unless the stored procedure below marks some
                            // as kept.
                            dtPromociones.DefaultView.RowFilter = "pro_tipo_valor in('D','V')";
                            dtPromociones = dtPromociones.DefaultView.ToTable().Copy();

                            for (int i = 0; i < dtPromociones.Rows.Count; i++)
                            {
                                if (listaPromocionPorCliente == "")
                                {
                                    listaPromocionPorCliente = dtPromociones.Rows[i]["IdPromociones"].ToString();
                                }
                                else
                                {
                                    listaPromocionPorCliente = listaPromocionPorCliente + "," + dtPromociones.Rows[i]["IdPromociones"].ToString();
                                }
                            }
                            if (listaPromocionPorCliente != "")
                            {

                                // The lookup runs only when the cedula is non-empty, is not the
                                // fixed value "9999999999999", and validarenlace returns "OK";
                                // otherwise every 'D'/'V' promotion is pruned in the final else
                                // branch.
                                if (!txtcedula.Text.Equals("9999999999999") && txtcedula.Text != "" && validarenlace().Equals("OK"))
                                {
                                    // Single quotes are doubled so the cedula stays inside one
                                    // T-SQL string literal, e.g. a'b becomes 'a''b'.
                                    string consulta = "exec [dbo].[PA_PV_ObtenerTotalesPromociones] '" + txtcedula.Text.Replace("'", "''") + "'";

                                    // A null result is handled by the outer else branch, which
                                    // prunes every 'D'/'V' promotion.
                                    dtValorFactura = facturaPV.EjecutarConsulta(consulta);

                                    if (dtValorFactura != null)
                                    {
                                        if (dtValorFactura.Rows.Count > 0)
                                        {
                                            dtPromociones = dsTablasPromociones.Tables["PV_PROMOCIONES"].Copy();
                                            // The list is rebuilt from scratch, so from here on
                                            // only promotions the procedure marks 'N' are excluded
                                            // and the 'S' ones stay.
                                            listaPromocionPorCliente = "";

                                            for (int i = 0; i < dtValorFactura.Rows.Count; i++)
                                            {
                                                if (dtValorFactura.Rows[i]["EstadoComparacion"].ToString() == "N")
                                                {
                                                    if (listaPromocionPorCliente == "")
                                                        listaPromocionPorCliente = dtValorFactura.Rows[i]["idpromociones"].ToString();
                                                    else
                                                        listaPromocionPorCliente = listaPromocionPorCliente + "," + dtValorFactura.Rows[i]["idpromociones"].ToString();
                                                }
                                            }

                                            // Only 'S' rows continue; each one adds a row to
                                            // dtResultadoCupoPromociones, which is not cleared
                                            // here, so each call appends to it.
                                            dtValorFactura.DefaultView.RowFilter = "EstadoComparacion='S'";
                                            dtValorFactura = dtValorFactura.DefaultView.ToTable().Copy();

                                            // These carry values between loop iterations, but
                                            // every branch assigns them before use.
                                            decimal valorCupon = 0;
                                            decimal valorPromocionTotal = 0;
                                            decimal subTotalRest = 0;

                                            for (int i = 0; i < dtValorFactura.Rows.Count; i++)
                                            {
                                                // dtResultadoCupoPromociones must already have
                                                // idPromociones, pro_tipo_valor, ValorCompleto,
                                                // valorNeto and PorcentajeNeto columns for these
                                                // assignments to work.
                                                row = dtResultadoCupoPromociones.NewRow();

                                                row["idPromociones"] = dtValorFactura.Rows[i]["idPromociones"].ToString();
                                                row["pro_tipo_valor"] = dtValorFactura.Rows[i]["pro_tipo_valor"].ToString();

                                                // For 'D', the coupon value is ValorDetalle from the
                                                // first DtValorPorPromocion row for this id, falling
                                                // back to ValorFactura when it is zero; with no
                                                // matching row the coupon is 0.
                                                if (dtValorFactura.Rows[i]["pro_tipo_valor"].ToString() == "D")
                                                {
                                                    // The id is concatenated unquoted, so ids must be
                                                    // numeric. This row filter stays on
                                                    // DtValorPorPromocion's default view after the loop.
                                                    DtValorPorPromocion.DefaultView.RowFilter = "idpromociones=" + dtValorFactura.Rows[i]["idPromociones"].ToString();
                                                    dtValorPorPromocionAux = DtValorPorPromocion.DefaultView.ToTable().Copy();
                                                    if (dtValorPorPromocionAux != null && dtValorPorPromocionAux.Rows.Count > 0)
                                                    {
                                                        valorCupon = decimal.Parse(dtValorPorPromocionAux.Rows[0]["ValorDetalle"].ToString());

                                                        if (valorCupon == 0)
                                                        {
                                                            valorCupon = decimal.Parse(dtValorPorPromocionAux.Rows[0]["ValorFactura"].ToString());
                                                        }
                                                    }
                                                    else
                                                        valorCupon = 0;
                                                    // ValorComparacion from the procedure is the ceiling
                                                    // that the coupon value is compared against.
                                                    valorPromocionTotal = decimal.Parse(dtValorFactura.Rows[i]["ValorComparacion"].ToString());

                                                    row["ValorCompleto"] = valorCupon;
                                                    // When the ceiling covers the coupon, the full
                                                    // coupon is granted, e.g. coupon 20 and ceiling 50
                                                    // give 30 ≥ 0, so valorNeto is 20 and the percentage
                                                    // is "100".
                                                    subTotalRest = valorPromocionTotal - valorCupon;
                                                    if (subTotalRest >= 0)
                                                    {
                                                        row["valorNeto"] = valorCupon;
                                                        row["PorcentajeNeto"] = "100";
                                                    }
                                                    else
                                                    {
                                                        // Otherwise only the ceiling's absolute value is
                                                        // granted, as a share of the coupon, e.g. coupon 20
                                                        // and ceiling 5 give valorNeto 5 and 5*100/20 =
                                                        // "25".
                                                        subTotalRest = valorPromocionTotal;
                                                        subTotalRest = Math.Abs(subTotalRest);
                                                        row["valorNeto"] = subTotalRest;
                                                        subTotalRest = (subTotalRest * 100) / valorCupon;
                                                        row["POrcentajeNeto"] = subTotalRest.ToString();
                                                    }
                                                }
                                                else
                                                {
                                                    // Any type other than 'D' uses CantidadPremios as
                                                    // the coupon and is capped the same way, e.g. 3
                                                    // prizes and ceiling 2 give valorNeto 2 and 200/3,
                                                    // stored as the text 66.666…7.
                                                    DtValorPorPromocion.DefaultView.RowFilter = "idpromociones=" + dtValorFactura.Rows[i]["idPromociones"].ToString();
                                                    dtValorPorPromocionAux = DtValorPorPromocion.DefaultView.ToTable().Copy();
                                                    if (dtValorPorPromocionAux != null && dtValorPorPromocionAux.Rows.Count > 0)
                                                    {
                                                        valorCupon = decimal.Parse(dtValorPorPromocionAux.Rows[0]["CantidadPremios"].ToString());

                                                    }
                                                    else
                                                        valorCupon = 0;
                                                    valorPromocionTotal = decimal.Parse(dtValorFactura.Rows[i]["ValorComparacion"].ToString());

                                                    row["ValorCompleto"] = valorCupon;
                                                    subTotalRest = valorPromocionTotal - valorCupon;
                                                    if (subTotalRest >= 0)
                                                    {
                                                        row["valorNeto"] = valorCupon;
                                                        row["PorcentajeNeto"] = "100";
                                                    }
                                                    else
                                                    {
                                                        subTotalRest = valorPromocionTotal;
                                                        subTotalRest = Math.Abs(subTotalRest);
                                                        row["valorNeto"] = subTotalRest;
                                                        subTotalRest = (subTotalRest * 100) / valorCupon;
                                                        row["PorcentajeNeto"] = subTotalRest.ToString();
                                                    }
                                                }
                                                // One result row per 'S' promotion is added whatever
                                                // the branch, even when the coupon came out as 0.
                                                dtResultadoCupoPromociones.Rows.Add(row);

                                            }
                                            // This pruning repeats in each branch below. Excluded
                                            // ids are removed from the met list and the result
                                            // table, and then dsCondiciones and dsPremios keep
                                            // only the "Promocion_<id>" tables of the ids left. If
                                            // the met list is empty at the start, the datasets are
                                            // left as they were.
                                            if (listaPromocionPorCliente != "")
                                            {
                                                if (dtPromocionesCumplidas != null && dtPromocionesCumplidas.Rows.Count > 0)
                                                {
                                                    dtPromocionesCumplidas.DefaultView.RowFilter = "idpromociones not in(" + listaPromocionPorCliente + ")";
                                                    dtPromocionesCumplidas = dtPromocionesCumplidas.DefaultView.ToTable().Copy();
                                                    dtTablaResultadoPromocion.DefaultView.RowFilter = "idpromociones not in(" + listaPromocionPorCliente + ")";
                                                    dtTablaResultadoPromocion = dtTablaResultadoPromocion.DefaultView.ToTable().Copy();

                                                    if (dtPromocionesCumplidas.Rows.Count > 0)
                                                    {
                                                        dsTemporalCondiciones = new DataSet();
                                                        for (int i = 0; i < dtPromocionesCumplidas.Rows.Count; i++)
                                                        {
                                                            // Ids with no matching table are skipped. Each table
                                                            // is copied because a DataTable can belong to only
                                                            // one DataSet, so adding the original would throw.
                                                            if (dsCondiciones.Tables.Contains("Promocion_" + dtPromocionesCumplidas.Rows[i]["idPromociones"].ToString()))
                                                            {
                                                                dsTemporalCondiciones.Tables.Add(dsCondiciones.Tables["Promocion_" + dtPromocionesCumplidas.Rows[i]["idPromociones"].ToString()].Copy());
                                                            }

                                                        }
                                                        // The rebuilt dataset replaces dsCondiciones
                                                        // wholesale, so any condition table of an id that is
                                                        // no longer met is dropped.
                                                        dsCondiciones = dsTemporalCondiciones.Copy();

                                                        dsTemporalCondiciones = new DataSet();
                                                        for (int i = 0; i < dtPromocionesCumplidas.Rows.Count; i++)
                                                        {
                                                            // The same rebuild for prizes, reusing the scratch
                                                            // dataset after it has been replaced with a new one.
                                                            if (dsPremios.Tables.Contains("Promocion_" + dtPromocionesCumplidas.Rows[i]["idPromociones"].ToString()))
                                                            {
                                                                dsTemporalCondiciones.Tables.Add(dsPremios.Tables["Promocion_" + dtPromocionesCumplidas.Rows[i]["idPromociones"].ToString()].Copy());
                                                            }

                                                        }
                                                        dsPremios = dsTemporalCondiciones.Copy();
                                                    }
                                                    else
                                                    {
                                                        // When no met promotion survives the exclusion, both
                                                        // datasets are emptied, not left holding stale
                                                        // tables.
                                                        dsCondiciones = new DataSet();
                                                        dsPremios = new DataSet();
                                                    }
                                                }
                                            }


                                        }
                                        else
                                        {
                                            // The procedure returned no rows, so the list still
                                            // holds every 'D'/'V' id and all of them are pruned
                                            // the same way.
                                            if (listaPromocionPorCliente != "")
                                            {
                                                if (dtPromocionesCumplidas != null && dtPromocionesCumplidas.Rows.Count > 0)
                                                {
                                                    dtPromocionesCumplidas.DefaultView.RowFilter = "idpromociones not in(" + listaPromocionPorCliente + ")";
                                                    dtPromocionesCumplidas = dtPromocionesCumplidas.DefaultView.ToTable().Copy();
                                                    dtTablaResultadoPromocion.DefaultView.RowFilter = "idpromociones not in(" + listaPromocionPorCliente + ")";
                                                    dtTablaResultadoPromocion = dtTablaResultadoPromocion.DefaultView.ToTable().Copy();

                                                    if (dtPromocionesCumplidas.Rows.Count > 0)
                                                    {
                                                        dsTemporalCondiciones = new DataSet();
                                                        for (int i = 0; i < dtPromocionesCumplidas.Rows.Count; i++)
                                                        {
                                                            if (dsCondiciones.Tables.Contains("Promocion_" + dtPromocionesCumplidas.Rows[i]["idPromociones"].ToString()))
                                                            {
                                                                dsTemporalCondiciones.Tables.Add(dsCondiciones.Tables["Promocion_" + dtPromocionesCumplidas.Rows[i]["idPromociones"].ToString()].Copy());
                                                            }

                                                        }
                                                        dsCondiciones = dsTemporalCondiciones.Copy();

                                                        dsTemporalCondiciones = new DataSet();
                                                        for (int i = 0; i < dtPromocionesCumplidas.Rows.Count; i++)
                                                        {
                                                            if (dsPremios.Tables.Contains("Promocion_" + dtPromocionesCumplidas.Rows[i]["idPromociones"].ToString()))
                                                            {
                                                                dsTemporalCondiciones.Tables.Add(dsPremios.Tables["Promocion_" + dtPromocionesCumplidas.Rows[i]["idPromociones"].ToString()].Copy());
                                                            }

                                                        }
                                                        dsPremios = dsTemporalCondiciones.Copy();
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
                                    else
                                    {
                                        // A null result from the query is treated like an empty
                                        // one: every 'D'/'V' promotion is pruned.
                                        if (listaPromocionPorCliente != "")
                                        {
                                            if (dtPromocionesCumplidas != null && dtPromocionesCumplidas.Rows.Count > 0)
                                            {
                                                dtPromocionesCumplidas.DefaultView.RowFilter = "idpromociones not in(" + listaPromocionPorCliente + ")";
                                                dtPromocionesCumplidas = dtPromocionesCumplidas.DefaultView.ToTable().Copy();
                                                dtTablaResultadoPromocion.DefaultView.RowFilter = "idpromociones not in(" + listaPromocionPorCliente + ")";
                                                dtTablaResultadoPromocion = dtTablaResultadoPromocion.DefaultView.ToTable().Copy();

                                                if (dtPromocionesCumplidas.Rows.Count > 0)
                                                {
                                                    dsTemporalCondiciones = new DataSet();
                                                    for (int i = 0; i < dtPromocionesCumplidas.Rows.Count; i++)
                                                    {
                                                        if (dsCondiciones.Tables.Contains("Promocion_" + dtPromocionesCumplidas.Rows[i]["idPromociones"].ToString()))
                                                        {
                                                            dsTemporalCondiciones.Tables.Add(dsCondiciones.Tables["Promocion_" + dtPromocionesCumplidas.Rows[i]["idPromociones"].ToString()].Copy());
                                                        }

                                                    }
                                                    dsCondiciones = dsTemporalCondiciones.Copy();

                                                    dsTemporalCondiciones = new DataSet();
                                                    for (int i = 0; i < dtPromocionesCumplidas.Rows.Count; i++)
                                                    {
                                                        if (dsPremios.Tables.Contains("Promocion_" + dtPromocionesCumplidas.Rows[i]["idPromociones"].ToString()))
                                                        {
                                                            dsTemporalCondiciones.Tables.Add(dsPremios.Tables["Promocion_" + dtPromocionesCumplidas.Rows[i]["idPromociones"].ToString()].Copy());
                                                        }

                                                    }
                                                    dsPremios = dsTemporalCondiciones.Copy();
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
                                else
                                {
                                    // The cedula could not be checked, so every 'D'/'V' promotion
                                    // is pruned and mostrarMensaje is raised.
                                    mostrarMensaje = true;
                                    if (listaPromocionPorCliente != "")
                                    {
                                        if (dtPromocionesCumplidas != null && dtPromocionesCumplidas.Rows.Count > 0)
                                        {
                                            dtPromocionesCumplidas.DefaultView.RowFilter = "idpromociones not in(" + listaPromocionPorCliente + ")";
                                            dtPromocionesCumplidas = dtPromocionesCumplidas.DefaultView.ToTable().Copy();
                                            dtTablaResultadoPromocion.DefaultView.RowFilter = "idpromociones not in(" + listaPromocionPorCliente + ")";
                                            dtTablaResultadoPromocion = dtTablaResultadoPromocion.DefaultView.ToTable().Copy();

                                            if (dtPromocionesCumplidas.Rows.Count > 0)
                                            {
                                                dsTemporalCondiciones = new DataSet();
                                                for (int i = 0; i < dtPromocionesCumplidas.Rows.Count; i++)
                                                {
                                                    if (dsCondiciones.Tables.Contains("Promocion_" + dtPromocionesCumplidas.Rows[i]["idPromociones"].ToString()))
                                                    {
                                                        dsTemporalCondiciones.Tables.Add(dsCondiciones.Tables["Promocion_" + dtPromocionesCumplidas.Rows[i]["idPromociones"].ToString()].Copy());
                                                    }

                                                }
                                                dsCondiciones = dsTemporalCondiciones.Copy();

                                                dsTemporalCondiciones = new DataSet();
                                                for (int i = 0; i < dtPromocionesCumplidas.Rows.Count; i++)
                                                {
                                                    if (dsPremios.Tables.Contains("Promocion_" + dtPromocionesCumplidas.Rows[i]["idPromociones"].ToString()))
                                                    {
                                                        dsTemporalCondiciones.Tables.Add(dsPremios.Tables["Promocion_" + dtPromocionesCumplidas.Rows[i]["idPromociones"].ToString()].Copy());
                                                    }

                                                }
                                                dsPremios = dsTemporalCondiciones.Copy();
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



                        // aplicaPromocion keeps its value from earlier calls or other code; only
                        // when it is set are the processor's newly met promotions merged into the
                        // working data.
                        if (aplicaPromocion)
                        {
                            if (listaPromocionPorCliente != "")
                            {
                                // First the processor's met list drops the ids excluded for this
                                // customer, so they are not re-added.
                                procesar.dtPromocionesCumplidas.DefaultView.RowFilter = "idpromociones not in(" + listaPromocionPorCliente + ")";
                                procesar.dtPromocionesCumplidas = procesar.dtPromocionesCumplidas.DefaultView.ToTable().Copy();
                            }


                            listaIdPromocionesTerminadas = "";
                            // Next, ids already in the saved met list are dropped, so they are not
                            // imported a second time below.
                            for (int i = 0; i < dtPromocionesCumplidasStatic.Rows.Count; i++)
                            {
                                if (listaIdPromocionesTerminadas == "")
                                    listaIdPromocionesTerminadas = dtPromocionesCumplidasStatic.Rows[i]["IDPROMOCIONES"].ToString();
                                else
                                    listaIdPromocionesTerminadas = listaIdPromocionesTerminadas + "," + dtPromocionesCumplidasStatic.Rows[i]["IDPROMOCIONES"].ToString();
                            }
                            if (listaIdPromocionesTerminadas != "")
                            {
                                procesar.dtPromocionesCumplidas.DefaultView.RowFilter = "IDPROMOCIONES not IN(" + listaIdPromocionesTerminadas + ")";
                                procesar.dtPromocionesCumplidas = procesar.dtPromocionesCumplidas.DefaultView.ToTable().Copy();
                            }

                            ///NUEVAS PROMOCIONES QUE NO TENGAN VALIDACIONES DE CODIGO DE BARRAS
                            procesar.dtPromocionesCumplidas.DefaultView.RowFilter = "pro_valida_codigo_barra='N'";
                            procesar.dtPromocionesCumplidas = procesar.dtPromocionesCumplidas.DefaultView.ToTable().Copy();
                            // Finally, when lstPromCBUnica has entries, only those ids are kept,
                            // e.g. ["3","9"] gives "IDPROMOCIONES IN(3,9)"; an empty list applies
                            // no restriction.
                            string promEscojidaPorCliente = "";
                            for (int i = 0; i < lstPromCBUnica.Count; i++)
                            {
                                if (promEscojidaPorCliente == "")
                                    promEscojidaPorCliente = lstPromCBUnica[i];
                                else
                                    promEscojidaPorCliente = promEscojidaPorCliente + "," + lstPromCBUnica[i];
                            }

                            if (promEscojidaPorCliente != "")
                            {
                                procesar.dtPromocionesCumplidas.DefaultView.RowFilter = "IDPROMOCIONES IN(" + promEscojidaPorCliente + ")";
                                procesar.dtPromocionesCumplidas = procesar.dtPromocionesCumplidas.DefaultView.ToTable().Copy();
                            }

                            // If nothing is left after the four filters, nothing is merged and
                            // mostrarMensajeFactura is unchanged.
                            if (procesar.dtPromocionesCumplidas.Rows.Count > 0)
                            {
                                mostrarMensajeFactura = true;

                                for (int i = 0; i < procesar.dtPromocionesCumplidas.Rows.Count; i++)
                                {
                                    // Existing tables with this name are removed first, because
                                    // DataTableCollection.Add throws DuplicateNameException on a
                                    // name already present.
                                    listaIdPromocionesTerminadas = "PROMOCION_" + procesar.dtPromocionesCumplidas.Rows[i]["IDPROMOCIONES"].ToString();
                                    if (dsCondiciones.Tables.Contains(listaIdPromocionesTerminadas))
                                    {
                                        dsCondiciones.Tables.Remove(listaIdPromocionesTerminadas);
                                    }
                                    if (dsPremios.Tables.Contains(listaIdPromocionesTerminadas))
                                    {
                                        dsPremios.Tables.Remove(listaIdPromocionesTerminadas);
                                    }

                                }

                                for (int i = 0; i < procesar.dtPromocionesCumplidas.Rows.Count; i++)
                                {
                                    listaIdPromocionesTerminadas = "PROMOCION_" + procesar.dtPromocionesCumplidas.Rows[i]["IDPROMOCIONES"].ToString();
                                    // Requires the processor's datasets to hold a table for every
                                    // id left; the indexer returns null for a missing name, and
                                    // Copy would then throw.
                                    dsCondiciones.Tables.Add(procesar.dsCondiciones.Tables[listaIdPromocionesTerminadas].Copy());
                                    dsPremios.Tables.Add(procesar.dsPremios.Tables[listaIdPromocionesTerminadas].Copy());

                                    // When the working met list is empty, the processor's table is
                                    // copied and cleared to get its columns before the import, so
                                    // imported rows keep all of their columns.
                                    if (dtPromocionesCumplidas.Rows.Count > 0)
                                        dtPromocionesCumplidas.ImportRow(procesar.dtPromocionesCumplidas.Rows[i]);
                                    else
                                    {
                                        dtPromocionesCumplidas = procesar.dtPromocionesCumplidas.Copy();
                                        dtPromocionesCumplidas.Rows.Clear();
                                        dtPromocionesCumplidas.ImportRow(procesar.dtPromocionesCumplidas.Rows[i]);
                                    }
                                }

                                // Every row of the processor's result table is appended, not just
                                // those for the ids merged above; a null working table is first
                                // given the processor's columns the same way.
                                for (int i = 0; i < procesar.dtTablaResultadoPromocion.Rows.Count; i++)
                                {
                                    if (dtTablaResultadoPromocion != null)
                                    {
                                        dtTablaResultadoPromocion.ImportRow(procesar.dtTablaResultadoPromocion.Rows[i]);
                                    }
                                    else
                                    {
                                        dtTablaResultadoPromocion = procesar.dtTablaResultadoPromocion.Copy();
                                        dtTablaResultadoPromocion.Rows.Clear();
                                        dtTablaResultadoPromocion.ImportRow(procesar.dtTablaResultadoPromocion.Rows[i]);
                                    }
                                }
                            }
                        }

                    }
                }
                else
                    aplicaPromocion = false;
            }
            else
            {
                // A selected client gets no re-evaluation; prizes and met promotions are simply
                // restored from the saved copies.
                dsPremios = dsPremios1.Copy();
                dtPromocionesCumplidas = dtPromocionesCumplidasStatic.Copy();
            }
            // inicio is cleared after any pass. The lines below snapshot dtArticulosCupon into
            // dtArticulosCuponStatic when the snapshot is empty, and otherwise restore the working
            // table from it, so the 'C' to 'S' marks set at the end start from the snapshot on
            // each call.
            inicio = false;
            /*debe estar aqui por la promoción por cliente*/
            if(dtArticulosCuponStatic.Rows.Count>0)
                dtArticulosCupon = dtArticulosCuponStatic.Copy();
            else
                dtArticulosCuponStatic = dtArticulosCupon.Copy();

            ///Aqui se carga los valores de las promociones cumplidas     
            if (dtPromocionesCumplidas.Rows.Count > 0)
            {
                // The barcode and discount stage runs only when at least one met promotion remains
                // after the steps above.
                DialogResult resultado;
                DataTable dtCodBarras;
                frmIngresarCodigoBarra frmCodBarra;
                List<string> lstIdPromocionesEliminadas;

                if (!aplicaPromocion && dtPromocionesCumplidasStatic.Rows.Count == 0)
                {
                    dtPromocionesCumplidas.DefaultView.RowFilter = "pro_valida_codigo_barra='S' or pro_valida_codigo_barra='E' or pro_valida_codigo_barra='T' or pro_valida_codigo_barra='I' or pro_valida_codigo_barra='F'";
                    dtCodBarras = dtPromocionesCumplidas.DefaultView.ToTable().Copy();

                    frmCodBarra = new frmIngresarCodigoBarra(dtCodBarras, dtPromocionesCumplidas);
                    // The outcome is read from the dialog's resultado field, not from the return
                    // value of ShowDialog.
                    frmCodBarra.ShowDialog();
                    resultado = frmCodBarra.resultado;

                    // Only Yes counts as accepted; any other answer leaves the lists untouched and
                    // clears aplicaPromocion.
                    if (resultado == System.Windows.Forms.DialogResult.Yes)
                    {
                        dtCodBarras = frmCodBarra.dtPromocionesCumplidas.Copy();
                        // Returns the ids of promotions whose barcodes failed or were not entered;
                        // these are removed below.
                        lstIdPromocionesEliminadas = verificarPromocionesCodigoBarras(dtCodBarras);

                        if (lstIdPromocionesEliminadas.Count > 0)
                        {
                            // The warning only shows when general.confirmarMensaje agrees for the
                            // returned table.
                            if (general.confirmarMensaje(dtCodBarras))
                            {
                                MessageBox.Show("Algunos códigos de barra ingresados no son los correctos.\nO no fueron ingresados.", "Promociones", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                
                            }

                        }
                        // Each rejected id is removed from the working datasets and tables and
                        // also from dsPremios1, dtPromocionesCumplidasAux and
                        // dtPromocionesCumplidasStatic, so the restore at the top of later calls
                        // cannot bring it back. Each filter holds one id, e.g. "IDPROMOCIONES NOT
                        // IN(7)".
                        for (int i = 0; i < lstIdPromocionesEliminadas.Count; i++)
                        {
                            if (dsCondiciones.Tables.Contains("PROMOCION_" + lstIdPromocionesEliminadas[i])) dsCondiciones.Tables.Remove("PROMOCION_" + lstIdPromocionesEliminadas[i]);
                            if (dsPremios.Tables.Contains("PROMOCION_" + lstIdPromocionesEliminadas[i])) dsPremios.Tables.Remove("PROMOCION_" + lstIdPromocionesEliminadas[i]);
                            dtTablaResultadoPromocion.DefaultView.RowFilter = "IDPROMOCIONES not in(" + lstIdPromocionesEliminadas[i] + ")";
                            dtTablaResultadoPromocion = dtTablaResultadoPromocion.DefaultView.ToTable().Copy();
                            dtPromocionesCumplidas.DefaultView.RowFilter = "IDPROMOCIONES NOT IN(" + lstIdPromocionesEliminadas[i] + ")";
                            dtPromocionesCumplidas = dtPromocionesCumplidas.DefaultView.ToTable().Copy();
                            if (dsPremios1.Tables.Contains("PROMOCION_" + lstIdPromocionesEliminadas[i])) dsPremios1.Tables.Remove("PROMOCION_" + lstIdPromocionesEliminadas[i]);
                            dtPromocionesCumplidasAux.DefaultView.RowFilter = "IDPROMOCIONES NOT IN(" + lstIdPromocionesEliminadas[i] + ")";
                            dtPromocionesCumplidasAux = dtPromocionesCumplidasAux.DefaultView.ToTable().Copy();
                            dtPromocionesCumplidasStatic.DefaultView.RowFilter = "IDPROMOCIONES NOT IN(" + lstIdPromocionesEliminadas[i] + ")";
                            dtPromocionesCumplidasStatic = dtPromocionesCumplidasStatic.DefaultView.ToTable().Copy();


                        }

                        // Any survivor makes the promotion apply and lets the discount summary
                        // show for this invoice.
                        if (dtPromocionesCumplidas.Rows.Count > 0)
                        {
                            aplicaPromocion = true;
                            mostrarMensajeFactura = true;
                        }

                        else
                            aplicaPromocion = false;
                        
                    }
                    else
                    {
                        aplicaPromocion = false;
                    }

                }
                
                // The final stage works from pm, which gets the current prizes, met list and
                // discount-card flag before it checks the customer.
                pm.DsPremios = dsPremios;
                pm.DtPromocionesCumplidas = dtPromocionesCumplidas;
                pm.esTarjetaDescuento = esTarjetaDescuento;
                // The second barcode round needs preguntaPromociones to be false and pm to accept
                // the cedula. It then replaces the met list with pm's version, which may differ
                // from what was passed in; an unaccepted cedula clears aplicaPromocion.
                if (!preguntaPromociones)
                {
                    if (pm.verificarClientePromociones(txtcedula.Text))
                    {
                        dtPromocionesCumplidas = pm.dtPromocionesCumplidas.Copy();
                        if (!preguntaPromociones)
                        {
                            // The same five barcode codes as the first round select the rows sent
                            // to the dialog.
                            dtPromocionesCumplidas.DefaultView.RowFilter = "pro_valida_codigo_barra='S' or pro_valida_codigo_barra='E'or pro_valida_codigo_barra='T' or pro_valida_codigo_barra='I' or pro_valida_codigo_barra='F'";
                            dtCodBarras = dtPromocionesCumplidas.DefaultView.ToTable().Copy();

                            frmCodBarra = new frmIngresarCodigoBarra(dtCodBarras, dtPromocionesCumplidas);
                            frmCodBarra.ShowDialog();
                            resultado = frmCodBarra.resultado;

                            // Unlike the first round, this path does not raise
                            // mostrarMensajeFactura, so it alone does not cause the discount
                            // summary to show.
                            if (resultado == System.Windows.Forms.DialogResult.Yes)
                            {
                                dtCodBarras = frmCodBarra.dtPromocionesCumplidas.Copy();
                                lstIdPromocionesEliminadas = verificarPromocionesCodigoBarras(dtCodBarras);

                                if (lstIdPromocionesEliminadas.Count > 0)
                                {
                                    if (general.confirmarMensaje(dtCodBarras))
                                    {
                                        MessageBox.Show("Algunos códigos de barra ingresados no son los correctos.\nO no fueron ingresados.", "Promociones", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                    }
                                }
                                // Rejected ids are removed from the working and the saved copies
                                // alike, as in the first round.
                                for (int i = 0; i < lstIdPromocionesEliminadas.Count; i++)
                                {
                                    if (dsCondiciones.Tables.Contains("PROMOCION_" + lstIdPromocionesEliminadas[i])) dsCondiciones.Tables.Remove("PROMOCION_" + lstIdPromocionesEliminadas[i]);
                                    if (dsPremios.Tables.Contains("PROMOCION_" + lstIdPromocionesEliminadas[i])) dsPremios.Tables.Remove("PROMOCION_" + lstIdPromocionesEliminadas[i]);
                                    dtTablaResultadoPromocion.DefaultView.RowFilter = "IDPROMOCIONES not in(" + lstIdPromocionesEliminadas[i] + ")";
                                    dtTablaResultadoPromocion = dtTablaResultadoPromocion.DefaultView.ToTable().Copy();
                                    dtPromocionesCumplidas.DefaultView.RowFilter = "IDPROMOCIONES NOT IN(" + lstIdPromocionesEliminadas[i] + ")";
                                    dtPromocionesCumplidas = dtPromocionesCumplidas.DefaultView.ToTable().Copy();
                                    if (dsPremios1.Tables.Contains("PROMOCION_" + lstIdPromocionesEliminadas[i])) dsPremios1.Tables.Remove("PROMOCION_" + lstIdPromocionesEliminadas[i]);
                                    dtPromocionesCumplidasAux.DefaultView.RowFilter = "IDPROMOCIONES NOT IN(" + lstIdPromocionesEliminadas[i] + ")";
                                    dtPromocionesCumplidasAux = dtPromocionesCumplidasAux.DefaultView.ToTable().Copy();
                                    dtPromocionesCumplidasStatic.DefaultView.RowFilter = "IDPROMOCIONES NOT IN(" + lstIdPromocionesEliminadas[i] + ")";
                                    dtPromocionesCumplidasStatic = dtPromocionesCumplidasStatic.DefaultView.ToTable().Copy();

                                }
                                // The promotion applies only if at least one met promotion
                                // survives the barcode check.
                                if (dtPromocionesCumplidas.Rows.Count > 0)
                                    aplicaPromocion = true;
                                else
                                    aplicaPromocion = false;

                            }
                            else
                            {
                                aplicaPromocion = false;
                            }
                        }
                    }
                    else
                        aplicaPromocion = false;
                }


                // verificarClientePromociones runs again here, even when preguntaPromociones is
                // true, and its met list replaces the working one before prizes are shown.
                if (pm.verificarClientePromociones(txtcedula.Text) && aplicaPromocion)
                {                
                    dtPromocionesCumplidas = pm.dtPromocionesCumplidas.Copy();
                    /*mensaje de Premios.*/

                    bool mostrarMensajeDescuento = false;

                    
           
                    // Every article marked 'C' in TieneCupon becomes 'S'; other values are left as
                    // they are.
                    for (int i = 0; i < dtArticulosCupon.Rows.Count; i++)
                    {
                        if (dtArticulosCupon.Rows[i]["TieneCupon"].ToString() == "C")
                        {
                            dtArticulosCupon.Rows[i]["TieneCupon"] = "S";
                        }
                    }
                    string promocionesSinPregunta = "";
                    // Only runs when lstPromocionSinPregunta already has entries. Rows with
                    // pro_pregunta_promocion "N" add their id to that list on every call, and all
                    // others are filtered out, e.g. ids 2 (N) and 5 (S) add "2" and apply
                    // "idpromociones not in(5)".
                    if (lstPromocionSinPregunta.Count > 0)
                    {

                        for (int i = 0; i < dtPromocionesCumplidas.Rows.Count; i++)
                        {
                            if (dtPromocionesCumplidas.Rows[i]["pro_pregunta_promocion"].ToString() == "N")
                            {
                                lstPromocionSinPregunta.Add(dtPromocionesCumplidas.Rows[i]["idpromociones"].ToString());
                            }
                            else
                            {
                                if (promocionesSinPregunta == "")
                                    promocionesSinPregunta = dtPromocionesCumplidas.Rows[i]["idpromociones"].ToString();
                                else
                                    promocionesSinPregunta = promocionesSinPregunta + "," + dtPromocionesCumplidas.Rows[i]["idpromociones"].ToString();
                            }

                        }
                        // The working met list is left unfiltered when every row had
                        // pro_pregunta_promocion "N".
                        if (promocionesSinPregunta != "")
                        {
                            dtPromocionesCumplidas.DefaultView.RowFilter = "idpromociones not in(" + promocionesSinPregunta + ")";
                            dtPromocionesCumplidas = dtPromocionesCumplidas.DefaultView.ToTable();
                        }
                    }

                    ///ESTO ES PARA AUTOMATIZAR
                    ver_premiosPromociones();


                    // totalDescuento is read as ver_premiosPromociones leaves it. A positive total
                    // for a specific client shows the summary; the next check can show it a second
                    // time when mostrarMensajeFactura is set.
                    if (totalDescuento > 0)
                    {
                        if (esClienteEspecifico)
                        {

                            // Rounds the field itself, away from zero, e.g. 12.345 becomes 12.35,
                            // where the default to-even rounding would give 12.34.
                            totalDescuento = Math.Round(totalDescuento, 2,
                               MidpointRounding.AwayFromZero);

                            // The dialog is given dtDescuentosTabla, not the rounded total.
                            Reportes.frmVerPromocionesDescuento frmDescuento = new Reportes.frmVerPromocionesDescuento(dtDescuentosTabla);
                            frmDescuento.ShowDialog();
                            mostrarMensajeDescuento = true;

                        }
                    }


                    // This check is independent of the one above, so both can fire on the same
                    // call.
                    if (totalDescuento > 0)
                    {
                        if (mostrarMensajeFactura)
                        {
                            totalDescuento = Math.Round(totalDescuento, 2,
                               MidpointRounding.AwayFromZero);
                            
                            Reportes.frmVerPromocionesDescuento frmDescuento = new Reportes.frmVerPromocionesDescuento(dtDescuentosTabla);
                            frmDescuento.ShowDialog();
                            mostrarMensajeDescuento = true;
                        }
                    }

                    // The last dialog shows only if neither check above did and the total differs
                    // from valorAnteriorDescuento, e.g. a previous 5 and a current 0 still show
                    // it.
                    if (valorAnteriorDescuento != totalDescuento && !mostrarMensajeDescuento)
                    {
                        totalDescuento = Math.Round(totalDescuento, 2,
                             MidpointRounding.AwayFromZero);
                       
                        Reportes.frmVerPromocionesDescuento frmDescuento = new Reportes.frmVerPromocionesDescuento(dtDescuentosTabla);
                        frmDescuento.ShowDialog();
                    }
                }
            }
        }
    }
}
