/*
 * Works out which cart promotions apply and distributes their discounts into the detail grid and
 * the invoice total of the cash-customer form. The incoming promotion rows are narrowed one step
 * at a time with DataView row filters. Unique promotions take over from the rest, the coupon
 * article list is rebuilt from the earlier coupon list and the client-specific coupons, and on a
 * first pass only promotions open to all clients are kept. The rows that remain are ranked by a
 * per-office discount order. Each special article measured in percent is then sent through
 * clsDistrDesc, according to how that promotion defines its participating articles. Results go
 * back into form fields such as dtDescuentosTabla, dtPV_PromocionesDescuentoPromocional and
 * dtPV_PROMOCIONES_FACTURAS, and the total box is refreshed.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using LogicaNegociosPV.Proxy;
using modControles;
using Promociones;
using IngresoKardex;
using modClientes;
using System.Xml.Linq;
using System.ServiceModel;
using modArticulos;

namespace FormasPago
{
    public partial class frmClienteEfectivo : Form
    {
        /// <summary>
        /// dtPremiosAux holds one row per cart promotion detail and is narrowed by reassignment
        /// many times, so after each step the local name points to a new table and no longer to the
        /// caller's. The method reads and overwrites many form fields, so dsTablasPromociones,
        /// dtArticulosCupon, dtPremiosCupon_O, dtResultadoCupoPromociones, dtDescuentosTabla and
        /// dtPV_PROMOCIONES_FACTURAS must be loaded before it runs. The steps run in this order:
        /// collect IDs, keep unique promotions, rebuild coupons, filter the first pass, rank by
        /// discount order, distribute, then merge the results.
        /// </summary>
        private void cargarPremiosDescuentos(DataTable dtPremiosAux)
        {
            int i, j, k;
            DataTable dtEspecialesAux;
            DataTable dtAuxParams = new DataTable();
            DataTable dtAuxParams2;
            DataTable dtAuxParams3;
            DataTable dtDesctoPromocional = new DataTable();
            DataTable dtAuxCupon;
            DataTable dtPromocionAux;
            DataTable dtPromocionAux2;
            DataTable dtPremiosAux2;
            DataTable dtNiveles;
            DataTable dtNivelesTemp;
            DataRow dr;
            DataRow drPromoDescuentoPromocional;

            // This flag has two uses. While IDs are deduplicated and discount rows are merged, it
            // marks that a match was found. Between its reset after Step 4 and Step 5, it marks
            // that at least one percent special article was processed.
            bool promoPorcentaje = false;
            // Used only as a found-flag when checking whether a coupon article row with the same
            // promotion and code already exists.
            bool controlClientesEspecificos = false;
            bool es_promocional;
            // Scratch comma-separated list reused by almost every step. Most steps reset it to
            // empty before building, and in case P it holds quoted article codes instead of IDs.
            string idsPromociones = "";
            string idsClientes = "";
            string strQuery;
            string porcentajePre;
            string articuloTipo;
            decimal valorPremio;
            decimal porcentajeAux;
            double valorTotalArticulos;
            // Distinct promotion IDs collected in Step 4, in first-seen order.
            List<string> idsPrem = new List<string>();
            DataTable dtPromoTodosClientes = new DataTable();
            // Helper built for each call with the business-logic location, the connection and the
            // promotion dataset. Coupon confirmation and discount bookkeeping are passed to it,
            // and some results are read back through its properties (DtAuxCupon,
            // DtArticulosDescuentos).
            FormasPago.Clases.PromocionesMethodos pMethodos =
                new FormasPago.Clases.PromocionesMethodos(UbicacionLogicaNegocios, Conexion, dsTablasPromociones);

            // A top 0 select returns the table's columns but no rows. Each call therefore starts
            // dtPV_PromocionesDescuentoPromocional as an empty table ready for NewRow, and rows
            // from any earlier call are discarded.
            strQuery = @"select top 0 * from PV_PromocionesDescuentoPromocional(nolock)";
            dtPV_PromocionesDescuentoPromocional = facturaPV.EjecutarConsulta(strQuery);

            // Working copy of all promotion parameters, so the row filters and reassignments below
            // leave the shared dataset table as it is.
            DataTable dtPremios = dsTablasPromociones.Tables["PV_PROMOCIONES"].Copy();
            #region Paso 1: Recupero las Promociones asociadas a los detalles del Carrito
            // Joins every cart promotion ID with commas for an IN filter: rows 12, 15 and 15 give
            // "12,15,15". Repeated IDs do no harm inside IN.
            for (i = 0; i < dtPremiosAux.Rows.Count; i++)
            {
                if (idsPromociones == "")
                    idsPromociones = dtPremiosAux.Rows[i]["idpromociones"].ToString();
                else
                    idsPromociones = idsPromociones + "," + dtPremiosAux.Rows[i]["idpromociones"].ToString();
            }
            #endregion            
            #region Paso 2: Obtengo Promociones que se Acumulan en los detalles del Carrito            
            // Step 2 acts only when the cart has promotions, at least one of them is promotional
            // ('S') and at least one is flagged as unique. Otherwise dtPremiosAux passes through
            // unchanged.
            if (idsPromociones != "")
            {
                dtPremios.DefaultView.RowFilter = "idpromociones in(" + idsPromociones + ")";
                dtPromocionAux = dtPremios.DefaultView.ToTable().Copy();
                if (dtPromocionAux != null && dtPromocionAux.Rows.Count > 0)
                {                    
                    dtPromocionAux.DefaultView.RowFilter = "pro_es_promocional='S'";
                    dtPromocionAux2 = dtPromocionAux.DefaultView.ToTable().Copy();

                    if (dtPromocionAux2 != null && dtPromocionAux2.Rows.Count > 0)
                    {
                        // Setting RowFilter replaces the pro_es_promocional filter instead of
                        // combining with it. The unique test therefore looks at every matched
                        // promotion, not only the promotional ones.
                        dtPromocionAux.DefaultView.RowFilter = "Unica_Promocion='S'";
                        dtPromocionAux2 = dtPromocionAux.DefaultView.ToTable().Copy();
                        if (dtPromocionAux2 != null && dtPromocionAux2.Rows.Count > 0)
                        {
                            idsPromociones = "";
                            for (i = 0; i < dtPromocionAux2.Rows.Count; i++)
                            {
                                if (idsPromociones == "")
                                    idsPromociones = dtPromocionAux2.Rows[i]["idpromociones"].ToString();
                                else
                                    idsPromociones = idsPromociones + "," + dtPromocionAux2.Rows[i]["idpromociones"].ToString();
                            }

                            if (idsPromociones != "")
                            {
                                // When unique promotions exist, the cart is cut down to them
                                // alone. With promotions 3, 5 and 8, where 3 is promotional and
                                // only 5 is unique, only the rows of promotion 5 remain. The
                                // filter is set on the passed-in table's DefaultView before the
                                // local name moves to a filtered copy.
                                dtPremiosAux.DefaultView.RowFilter = "idpromociones in(" + idsPromociones + ")";
                                dtPremiosAux = dtPremiosAux.DefaultView.ToTable().Copy();
                            }
                        }
                    }
                }
            }

            #endregion

            #region Paso 3: Artículos Cupones Válidos del Carrito
            idsPromociones = "";
            // The coupon-requiring promotion rows become dtPromocionesCupon, which is the input
            // later given to artConfirmarCupon.
            dtPremiosAux.DefaultView.RowFilter = "REQUIERECUPON='S'";
            dtPromocionesCupon = dtPremiosAux.DefaultView.ToTable().Copy();
            // Both copies must be taken before dtArticulosCupon is cleared. dtAuxCupon is narrowed
            // to lab-coupon promotions for specific clients. dtAuxCupon2 keeps the whole earlier
            // coupon list so its TieneCupon flags can be refreshed and carried over.
            dtAuxCupon = dtArticulosCupon.Copy();
            DataTable dtAuxCupon2 = dtArticulosCupon.Copy();
            dtArticulosCupon.Rows.Clear();

            pMethodos.DtAux1 = dtAuxCupon;

            // The rows were cleared just above, so this condition holds on every call and the
            // block always runs.
            if (dtArticulosCupon.Rows.Count == 0)
            {
                // The client-specific narrowing runs only when an earlier coupon list exists. With
                // none, dtAuxCupon stays empty and the all-clients path below is taken.
                if (dtAuxCupon.Rows.Count > 0)
                {
                    idsPromociones = "";
                    // Collects promotion IDs from the earlier coupon articles. The next loop
                    // appends the client coupon promotions from dtPremiosCupon_O to the same list.
                    for (i = 0; i < dtAuxCupon.Rows.Count; i++)
                    {
                        if (idsPromociones == "")
                        {
                            idsPromociones = dtAuxCupon.Rows[i]["IdPromociones"].ToString();
                        }
                        else
                        {
                            idsPromociones = idsPromociones + "," + dtAuxCupon.Rows[i]["IdPromociones"].ToString();
                        }
                    }
                    idsClientes = "";
                    // Each client coupon promotion is written both to idsClientes and to the
                    // combined idsPromociones.
                    for (i = 0; i < dtPremiosCupon_O.Rows.Count; i++)
                    {
                        if (idsClientes == "")
                            idsClientes = dtPremiosCupon_O.Rows[i]["IDPROMOCIONES"].ToString();
                        else
                            idsClientes = idsClientes + "," + dtPremiosCupon_O.Rows[i]["IDPROMOCIONES"].ToString();

                        if (idsPromociones == "")
                            idsPromociones = dtPremiosCupon_O.Rows[i]["IDPROMOCIONES"].ToString();
                        else
                            idsPromociones = idsPromociones + "," + dtPremiosCupon_O.Rows[i]["IDPROMOCIONES"].ToString();
                    }

                    // dtPremios still holds every promotion, because Step 2 filtered only its
                    // DefaultView and this filter replaces that one. Three filters in a row keep
                    // promotions from the combined list that are either not open to all clients or
                    // are client coupon promotions, and that also require a lab coupon.
                    dtPremios.DefaultView.RowFilter = "idPromociones in(" + idsPromociones + ")";
                    dtPremios = dtPremios.DefaultView.ToTable();

                    if (idsClientes == "")
                        dtPremios.DefaultView.RowFilter = "TODOS_CLIENTES='N'";
                    else
                        dtPremios.DefaultView.RowFilter = "TODOS_CLIENTES='N' or IDPROMOCIONES IN(" + idsClientes + ")";

                    dtPremios = dtPremios.DefaultView.ToTable();
                    dtPremios.DefaultView.RowFilter = "REQUIERECUPLABORATORIO='S'";
                    dtPremios = dtPremios.DefaultView.ToTable();

                    idsPromociones = "";
                    for (i = 0; i < dtPremios.Rows.Count; i++)
                    {
                        if (idsPromociones == "")
                        {
                            idsPromociones = dtPremios.Rows[i]["idPromociones"].ToString();
                        }
                        else
                        {
                            idsPromociones = idsPromociones + "," + dtPremios.Rows[i]["idPromociones"].ToString();
                        }
                    }

                    // If no promotion survives, every earlier coupon article is dropped. That
                    // sends the work to the all-clients branch below.
                    if (idsPromociones != "")
                    {
                        dtAuxCupon.DefaultView.RowFilter = "idpromociones in(" + idsPromociones + ")";
                        dtAuxCupon = dtAuxCupon.DefaultView.ToTable();
                    }
                    else
                    {
                        dtAuxCupon.Rows.Clear();
                    }
                }

                // artConfirmarCupon turns the coupon-requiring promotions into the new coupon
                // article list. Everything below runs only when it returns rows.
                dtArticulosCupon = artConfirmarCupon(dtPromocionesCupon);

                if (dtArticulosCupon.Rows.Count > 0)
                {
                    // A non-empty dtAuxCupon means the earlier coupons belong to client-specific
                    // lab promotions. In that case the whole confirmation goes to
                    // ConfirmarCuponClientesEspecificos and esClienteEspecifico is raised.
                    if (dtAuxCupon.Rows.Count > 0)
                    {

                        esClienteEspecifico = true;
                        pMethodos.ConfirmarCuponClientesEspecificos(dtPromoTodosClientes, dtAuxParams, dtArticulosCupon, dtPremiosAux, dtPremiosCupon_O,
                            dtPremios, dtAuxCupon2, dgDetalle);
                    }
                    else
                    {
                        // A fresh copy of PV_PROMOCIONES is passed because dtPremios may have been
                        // narrowed by the filters above.
                        dtPromocionAux = dsTablasPromociones.Tables["PV_PROMOCIONES"].Copy();
                        // dtArticulosCupon is passed by ref, so this call can replace the table
                        // the form field points to.
                        pMethodos.ConfirmarCuponTodosClientes(ref dtArticulosCupon, dtPremiosAux, dtPremios, dtPromocionAux,
                            esDesdeCedula, dtAuxCupon2, dtAuxCupon);

                        // Copies the confirmed TieneCupon flag onto each earlier coupon row that
                        // has the same promotion ID and prize code. If several confirmed rows
                        // match, the last one wins.
                        for (i = 0; i < dtAuxCupon2.Rows.Count; i++)
                        {
                            for (j = 0; j < dtArticulosCupon.Rows.Count; j++)
                            {
                                if (dtArticulosCupon.Rows[j]["Idpromociones"].ToString() == dtAuxCupon2.Rows[i]["Idpromociones"].ToString() &&
                                    dtArticulosCupon.Rows[j]["codigoPremio"].ToString() == dtAuxCupon2.Rows[i]["codigoPremio"].ToString())
                                {
                                    dtAuxCupon2.Rows[i]["TieneCupon"] = dtArticulosCupon.Rows[j]["TieneCupon"].ToString();
                                }
                            }
                        }

                        // The merged list starts from the earlier coupons with their refreshed
                        // flags. The confirmed rows that belong to client coupon promotions are
                        // added to it.
                        if (dtAuxCupon2.Rows.Count > 0)
                        {
                            // Copy followed by Rows.Clear leaves an empty table with
                            // dtArticulosCupon's columns. The import loop below can then run
                            // safely even when there are no client IDs.
                            dtPremios = dtArticulosCupon.Copy();
                            dtPremios.Rows.Clear();
                            idsClientes = "";
                            for (i = 0; i < dtPremiosCupon_O.Rows.Count; i++)
                            {
                                if (idsClientes == "")
                                    idsClientes = dtPremiosCupon_O.Rows[i]["IDPROMOCIONES"].ToString();
                                else
                                    idsClientes = idsClientes + "," + dtPremiosCupon_O.Rows[i]["IDPROMOCIONES"].ToString();
                            }

                            if (idsClientes != "")
                            {
                                // Example: confirmed rows for promotions 7 and 40, with
                                // idsClientes "40", keep only the promotion 40 rows for the merge.
                                dtArticulosCupon.DefaultView.RowFilter = "IDPROMOCIONES IN(" + idsClientes + ")";
                                dtPremios = dtArticulosCupon.DefaultView.ToTable().Copy();
                            }
                            // The earlier coupon list, now with refreshed TieneCupon flags,
                            // becomes the base of the new list.
                            dtArticulosCupon = dtAuxCupon2.Copy();
                            if (dtPremios.Rows.Count > 0)
                            {
                                // ImportRow copies each selected confirmed row into the base list,
                                // matching columns by name.
                                for (i = 0; i < dtPremios.Rows.Count; i++)
                                    dtArticulosCupon.ImportRow(dtPremios.Rows[i]);
                            }
                        }

                        // Only on the all-clients path, each client coupon promotion also adds
                        // rows marked TieneCupon 'S'. Special articles ('V') are looked up among
                        // special articles, and all other types among normal articles.
                        if (dtPremiosCupon_O.Rows.Count > 0)
                        {
                            dtPremios = dsTablasPromociones.Tables["PV_PROMOCIONES"].Copy();
                            for (i = 0; i < dtPremiosCupon_O.Rows.Count; i++)
                            {
                                // dtAuxCupon2 is reused to hold the promotion's own parameter row,
                                // which is read only for NOMBRE_PROMOCION.
                                dtPremios.DefaultView.RowFilter = "idPromociones=" + dtPremiosCupon_O.Rows[i]["Idpromociones"].ToString();
                                dtAuxCupon2 = dtPremios.DefaultView.ToTable().Copy();

                                if (dtPremiosCupon_O.Rows[i]["tipoArticulo"].ToString() == "V")
                                {
                                    dtAuxCupon = consultaPromociones.ObtenerPROMOCIONES_ARTICULOSPECIALES(dtPremiosCupon_O.Rows[i]["codigoArticulo"].ToString());
                                    // A special article measured in percent expands into one
                                    // coupon row for each article that
                                    // obtenerArticulosAplicarDescuento picks from the detail grid.
                                    // Any other unit adds a single row for the special article
                                    // itself. Rows[0] assumes the lookup found the code.
                                    if (dtAuxCupon.Rows[0]["UMEDIDA"].ToString() ==
                                        "%")
                                    {
                                        dtAuxCupon = pMethodos.obtenerArticulosAplicarDescuento(dtAuxCupon2.Rows[0],
                                            dgDetalle);
                                        // A percent special coupon raises the same client-specific
                                        // flag as the specific-clients path.
                                        esClienteEspecifico = true;
                                        for (j = 0; j < dtAuxCupon.Rows.Count; j++)
                                        {
                                            dr = dtArticulosCupon.NewRow();
                                            dr["idPromociones"] = dtPremiosCupon_O.Rows[i]["Idpromociones"].ToString();
                                            dr["tipoPremio"] = dtPremiosCupon_O.Rows[i]["tipoArticulo"].ToString();
                                            dr["NombrePromocion"] = dtAuxCupon2.Rows[0]["NOMBRE_PROMOCION"].ToString();
                                            dr["CodigoPremio"] = dtAuxCupon.Rows[j]["codigo"].ToString();
                                            dr["NombrePremio"] = dtAuxCupon.Rows[j]["descripcion"].ToString();
                                            dr["TieneCupon"] = "S";
                                            dtArticulosCupon.Rows.Add(dr);
                                        }
                                    }
                                    else
                                    {
                                        dr = dtArticulosCupon.NewRow();
                                        dr["idPromociones"] = dtPremiosCupon_O.Rows[i]["Idpromociones"].ToString();
                                        dr["tipoPremio"] = dtPremiosCupon_O.Rows[i]["tipoArticulo"].ToString();
                                        dr["NombrePromocion"] = dtAuxCupon2.Rows[0]["NOMBRE_PROMOCION"].ToString();
                                        dr["CodigoPremio"] = dtPremiosCupon_O.Rows[i]["codigoArticulo"].ToString();
                                        dr["NombrePremio"] = dtAuxCupon.Rows[0]["descripcion"].ToString();
                                        dr["TieneCupon"] = "S";
                                        dtArticulosCupon.Rows.Add(dr);
                                    }
                                }
                                else
                                {
                                    // Normal articles are added only once per promotion and code.
                                    // The scan below stops at the first row with the same
                                    // promotion ID and CodigoPremio, so a second (40, A) pair is
                                    // skipped.
                                    dtAuxCupon = consultaPromociones.ObtenerPROMOCIONES_ARTICULOS(dtPremiosCupon_O.Rows[i]["codigoArticulo"].ToString());
                                    controlClientesEspecificos = false;
                                    for (j = 0; j < dtArticulosCupon.Rows.Count; j++)
                                    {
                                        if (dtArticulosCupon.Rows[j]["idPromociones"].ToString() == dtPremiosCupon_O.Rows[i]["Idpromociones"].ToString() && dtArticulosCupon.Rows[j]["CodigoPremio"].ToString() == dtPremiosCupon_O.Rows[i]["codigoArticulo"].ToString())
                                        {
                                            controlClientesEspecificos = true;
                                            break;
                                        }
                                    }
                                    if (!controlClientesEspecificos)
                                    {
                                        dr = dtArticulosCupon.NewRow();
                                        dr["idPromociones"] = dtPremiosCupon_O.Rows[i]["Idpromociones"].ToString();
                                        dr["tipoPremio"] = dtPremiosCupon_O.Rows[i]["tipoArticulo"].ToString();
                                        dr["NombrePromocion"] = dtAuxCupon2.Rows[0]["NOMBRE_PROMOCION"].ToString();
                                        dr["CodigoPremio"] = dtPremiosCupon_O.Rows[i]["codigoArticulo"].ToString();
                                        dr["NombrePremio"] = dtAuxCupon.Rows[0]["descripcion"].ToString();
                                        dr["TieneCupon"] = "S";
                                        dtArticulosCupon.Rows.Add(dr);
                                    }
                                }

                            }
                        }
                    }
                }



            }
            // Runs on every call, with the cart rows and whatever coupon list the steps above
            // produced.
            pMethodos.CambiarEstadoValorCupon(dtPremiosAux, dtArticulosCupon);
            #endregion

            // This filter is set on dtPremiosAux's DefaultView, and dtPromocionAux receives only
            // the special-article rows.
            dtPremiosAux.DefaultView.RowFilter = "TIPOARTICULO='V'";
            dtEspecialesAux = dsTablasPromociones.Tables["PV_PROMOCIONES_ARTICULOS_ESPECIALES"].Copy();
            dtPromocionAux = dtPremiosAux.DefaultView.ToTable();

            // Cleared before distribution starts. Step 6 later recomputes it from
            // dtDescuentosTabla.
            totalDescuento = 0;

            // A new DataView starts without the RowFilter set on DefaultView above. Every row, not
            // only the special articles, therefore feeds the distinct projection.
            DataView view = new DataView(dtPremiosAux);

            bool distincto = true;
            // With distinct set to true, ToTable keeps only these twelve columns. A row whose
            // values in all of them match an earlier row is dropped, so two identical detail lines
            // for the same promotion and article collapse to one.
            dtPremiosAux = view.ToTable(distincto, "Idpromociones", "CODIGOARTICULO", "TIPOARTICULO", "TIPOMOV", "CANTIDAD", "VTOTAL", "REQUIERECUPON",
                "TIENECUPON", "ESACUMULABLE", "UMEDIDA", "LEYENDA", "NOMBREPROMOCION");

            #region Paso 4: // Se Filtra las Promociones duplicadas
            
            // Step 4 runs only when inicio is set. It saves a snapshot of the coupon list, then
            // limits the cart to promotions that are both already fulfilled
            // (dtPromocionesCumplidas) and open to all clients.
            if (inicio)
            {
                dtArticulosCuponStatic = dtArticulosCupon.Copy();

                dtDesctoPromocional = dtPromocionesCumplidas.Copy();
                // Collects distinct promotion IDs in first-seen order, with promoPorcentaje as the
                // found-flag for the inner scan.
                for (i = 0; i < dtPremiosAux.Rows.Count; i++)
                {
                    promoPorcentaje = false;
                    for (j = 0; j < idsPrem.Count; j++)
                    {
                        if (idsPrem[j] == dtPremiosAux.Rows[i]["IDPROMOCIONES"].ToString())
                        {
                            promoPorcentaje = true;
                            break;
                        }
                    }

                    if (!promoPorcentaje)
                    {
                        idsPrem.Add(dtPremiosAux.Rows[i]["IDPROMOCIONES"].ToString());
                    }
                }
                // Reset here so that from now on the flag records only whether a percent special
                // article was processed.
                promoPorcentaje = false;

                idsPromociones = "";
                for (i = 0; i < idsPrem.Count; i++)
                {
                    if (idsPromociones == "")
                    {
                        idsPromociones = idsPrem[i];
                    }
                    else
                    {
                        idsPromociones = idsPromociones + "," + idsPrem[i];
                    }
                }
                // When the cart has no promotions, dtDesctoPromocional keeps every fulfilled
                // promotion unfiltered. dtPremiosAux is empty in that case, so the final filter
                // changes nothing.
                if (idsPromociones != "")
                {
                    dtDesctoPromocional.DefaultView.RowFilter = "IDPROMOCIONES IN(" +
                        idsPromociones + ")";
                    dtDesctoPromocional = dtDesctoPromocional.DefaultView.ToTable().Copy();
                    dtDesctoPromocional.DefaultView.RowFilter =
                        "TODOS_CLIENTES='S'";
                    dtDesctoPromocional = dtDesctoPromocional.DefaultView.ToTable().Copy();
                }

                idsPromociones = "";
                for (i = 0; i < dtDesctoPromocional.Rows.Count; i++)
                {
                    if (idsPromociones == "")
                        idsPromociones = dtDesctoPromocional.Rows[i]["IDPROMOCIONES"].ToString();
                    else
                        idsPromociones = idsPromociones + "," + dtDesctoPromocional.Rows[i]["IDPROMOCIONES"].ToString();
                }

                // If none of the cart's promotions is both fulfilled and open to all clients, the
                // list is empty and dtPremiosAux is left unfiltered, not emptied.
                if (idsPromociones != "")
                {
                    dtPremiosAux.DefaultView.RowFilter = "IDPROMOCIONES IN(" + idsPromociones + ")";
                    dtPremiosAux = dtPremiosAux.DefaultView.ToTable().Copy();
                }
            }

            #endregion            
            // porcentajePre carries over between loop iterations. It is recomputed only for 'F'
            // special articles, so the other rows see the last value that was set.
            porcentajePre = "";
            es_promocional = false;
            int indTipoPromoAux = 0;
            // Setting Sort and then calling ToTable fixes the ID order in a new table.
            dtPremiosAux.DefaultView.Sort = "idpromociones";
            dtPremiosAux = dtPremiosAux.DefaultView.ToTable().Copy();            
            // Lookup of promotion parameters, filtered by ID for each row in the loops below.
            dtAuxParams = dsTablasPromociones.Tables["PV_PROMOCIONES"].Copy();
            dtPromocionAux = new DataTable();
            
            // Temporary rank column. It is added without a type, so it holds strings.
            if (!dtPremiosAux.Columns.Contains("tipoPromocion"))
                dtPremiosAux.Columns.Add("tipoPromocion");

            // Loads the active discount order for the current office by joining the detail,
            // header, relation and price-list parameter tables. rpc_orden is aliased to
            // ppo_orden_descuento so that this query and the fallback below return the same column
            // names. Apostrophes in strOficina are doubled, and a null office becomes an empty
            // string.
            strQuery = @" select p.ppo_lista_precios,r.rpc_orden as ppo_orden_descuento from PV_PAR_PromocionesOrdenDescuentos_det as d with(nolock) 
 inner join PV_PAR_PromocionesOrdenDescuentos_cab as c with(nolock) 
 on d.poc_codigo_descuento=c.poc_codigo_descuento
inner join PV_REL_PromocionesOrdenDescuentos as r with(nolock) 
 on c.poc_codigo_descuento=r.poc_codigo_descuento 
  inner join PV_PAR_PromocionesOrdenDescuentos  as p with(nolock)
on p.ppo_lista_precios=r.ppo_lista_precios
 where pod_estado='A' and pod_oficina='" + (strOficina ?? "").Replace("'", "''") + @"' order by r.rpc_orden asc";

            dtAuxParams2 = facturaPV.EjecutarConsulta(strQuery);

            // When no office-specific order is active, the global active order table is used
            // instead.
            if (dtAuxParams2 == null || dtAuxParams2.Rows.Count == 0)
            {
                strQuery = "select ppo_lista_precios,ppo_orden_descuento from [dbo].[PV_PAR_PromocionesOrdenDescuentos](nolock) " +
                    "where ppo_estado='A' order by ppo_orden_descuento";

                dtAuxParams2 = facturaPV.EjecutarConsulta(strQuery);
            }
            
            // Each row gets a rank. Promotional promotions get "0". Non-promotional ones get the
            // order of their price list, where an empty list, "PRI" and "N" all count as PRI, and
            // a list with no order row gets "9". Example with PRI ranked 1 and L2 ranked 2: a
            // promotional promotion, one with list "", one with L2 and one with L7 get "0", "1",
            // "2" and "9".
            if (dtAuxParams2 != null && dtAuxParams2.Rows.Count > 0)
            {                
                for (i = 0; i < dtPremiosAux.Rows.Count; i++)
                {
                    dtAuxParams.DefaultView.RowFilter = "idpromociones=" + dtPremiosAux.Rows[i]["idpromociones"].ToString();
                    dtPromocionAux = dtAuxParams.DefaultView.ToTable().Copy();

                    // A cart promotion missing from PV_PROMOCIONES keeps a null rank.
                    if (dtPromocionAux != null && dtPromocionAux.Rows.Count > 0)
                    {
                        if (dtPromocionAux.Rows[0]["pro_es_promocional"].ToString() == "" || dtPromocionAux.Rows[0]["pro_es_promocional"].ToString() == "N")
                        {
                            if (dtPromocionAux.Rows[0]["pro_lista_precio"].ToString() == "" || dtPromocionAux.Rows[0]["pro_lista_precio"].ToString() == "PRI" || dtPromocionAux.Rows[0]["pro_lista_precio"].ToString() == "N")
                            {

                                dtAuxParams2.DefaultView.RowFilter = "ppo_lista_precios='PRI'";
                                dtAuxParams3 = dtAuxParams2.DefaultView.ToTable().Copy();
                                if (dtAuxParams3 != null && dtAuxParams3.Rows.Count > 0)
                                    dtPremiosAux.Rows[i]["tipoPromocion"] = dtAuxParams3.Rows[0]["ppo_orden_descuento"].ToString();
                                else
                                    dtPremiosAux.Rows[i]["tipoPromocion"] = "9";
                            }
                            else
                            {
                                // The price list code is placed inside quotes in the filter text.
                                dtAuxParams2.DefaultView.RowFilter = "ppo_lista_precios='" + dtPromocionAux.Rows[0]["pro_lista_precio"].ToString() + "'";
                                dtAuxParams3 = dtAuxParams2.DefaultView.ToTable().Copy();
                                if (dtAuxParams3 != null && dtAuxParams3.Rows.Count > 0)
                                {
                                    dtPremiosAux.Rows[i]["tipoPromocion"] = dtAuxParams3.Rows[0]["ppo_orden_descuento"].ToString();
                                }
                                else
                                    dtPremiosAux.Rows[i]["tipoPromocion"] = "9";
                            }
                        }
                        else
                        {
                            dtPremiosAux.Rows[i]["tipoPromocion"] = "0";                            
                        }
                    }

                }
            }
            else
            {
                // With no discount order configured at all, every non-promotional promotion shares
                // rank "2" and promotional ones get "0". Promotional promotions are still
                // distributed first.
                for (i = 0; i < dtPremiosAux.Rows.Count; i++)
                {
                    dtAuxParams.DefaultView.RowFilter = "idpromociones=" + dtPremiosAux.Rows[i]["idpromociones"].ToString();
                    dtPromocionAux = dtAuxParams.DefaultView.ToTable().Copy();

                    if (dtPromocionAux != null && dtPromocionAux.Rows.Count > 0)
                    {
                        if (dtPromocionAux.Rows[0]["pro_es_promocional"].ToString() == "" || dtPromocionAux.Rows[0]["pro_es_promocional"].ToString() == "N")
                            dtPremiosAux.Rows[i]["tipoPromocion"] = "2";
                        else
                            dtPremiosAux.Rows[i]["tipoPromocion"] = "0";                       
                    }
                }
            }
 
            // The rank column is text, so ordering is by characters: "0" < "1" < "10" < "2" < "9".
            // Within one rank, rows follow the promotion ID.
            dtPremiosAux.DefaultView.Sort = "tipoPromocion,idpromociones";
            dtPremiosAux = dtPremiosAux.DefaultView.ToTable().Copy();

            // The helper column exists only for this sort. Removing it returns dtPremiosAux to the
            // columns it had before.
            if (dtPremiosAux.Columns.Contains("tipoPromocion"))
            {
                dtPremiosAux.Columns.Remove("tipoPromocion");
            }

            // Main distribution loop. Only special-article rows ('V') whose special article is
            // measured in '%' are distributed, and other rows are passed over. Order matters
            // because every call works on the same dgDetalle.
            for (i = 0; i < dtPremiosAux.Rows.Count; i++)
            {


                if (dtPremiosAux.Rows[i]["TIPOARTICULO"].ToString() == "V")
                {
                    // Si el Artículo es un Artículo Especial
                    dtAuxParams.DefaultView.RowFilter = "IDPROMOCIONES=" + dtPremiosAux.Rows[i]["IDPROMOCIONES"].ToString();
                    // Rows[0] assumes the promotion is present in PV_PROMOCIONES. es_promocional
                    // then picks the promotional call form in cases P, C and L.
                    dtPromocionAux = dtAuxParams.DefaultView.ToTable().Copy();
                    if (dtPromocionAux.Rows[0]["pro_es_promocional"].ToString() == "S")
                        es_promocional = true;
                    else
                        es_promocional = false;

                    // Finds the special article by its code. Rows[0] below assumes it exists in
                    // PV_PROMOCIONES_ARTICULOS_ESPECIALES.
                    dtEspecialesAux.DefaultView.RowFilter = "CODIGO='" + dtPremiosAux.Rows[i]["CODIGOARTICULO"].ToString() + "'";
                    dtPromocionAux2 = dtEspecialesAux.DefaultView.ToTable();

                    if (dtPromocionAux.Rows[0]["pro_es_promocional"].ToString() == "S")
                        es_promocional = true;
                    else
                        es_promocional = false;

                    if (dtPromocionAux2.Rows[0]["UMEDIDA"].ToString().Equals("%"))
                    {
                        articuloTipo = dtPromocionAux2.Rows[0]["arte_tipo_articulo"].ToString();
                        // For 'F' special articles, calcularPorcentajeDescuento derives the
                        // percentage from the total value of the promotion's articles and the
                        // row's cantidad. A result of 100 or more, such as "100" or "120.5", is
                        // turned into "0".
                        if (articuloTipo == "F")
                        {
                            valorTotalArticulos = double.Parse(obtenerValorTotalArticulosDF(dtPremiosAux.Rows[i]
                                ["IDPROMOCIONES"].ToString()).ToString());
                            porcentajePre = calcularPorcentajeDescuento(valorTotalArticulos,
                                double.Parse(dtPremiosAux.Rows[i]["cantidad"].ToString()));
                            if (decimal.Parse(porcentajePre) >= 100)
                                porcentajePre = "0";
                        }

                        // Marks that a percent promotion was handled, so Step 5 will not run.
                        promoPorcentaje = true;
                        // The promotion's own parameter row, used to decide how its participating
                        // articles are defined.
                        dtPremiosAux2 = dsTablasPromociones.Tables["PV_PROMOCIONES"].Copy();
                        dtPremiosAux2.DefaultView.RowFilter = "idPromociones=" + dtPremiosAux.Rows[i]["idPromociones"].ToString();
                        dtPremiosAux2 = dtPremiosAux2.DefaultView.ToTable();
                        dtArticulosParticipantes = consultaPromociones.ObtenerPROMOCIONES_ARTICULOSPROMOCIONESTOPO();
                        tipoArticuloParticipante = pMethodos.articulosParticipantes(dtPremiosAux2.Rows[0]);
                        switch (tipoArticuloParticipante)
                        {
                            case "S":
                                dr = dtArticulosParticipantes.NewRow();
                                dr["Compania"] = "002";
                                dr["idPromociones"] = dtPremiosAux.Rows[i]["idPromociones"].ToString();
                                dr["CODIGO"] = "TODOS";
                                dtArticulosParticipantes.Rows.Add(dr);
                                // existeCupon leaves this row's coupon articles in DtAuxCupon,
                                // which is then passed to the distributor.
                                pMethodos.existeCupon(dtPremiosAux, dtArticulosCupon, i);
                                dtAuxCupon = pMethodos.DtAuxCupon;


                                // The distributor is filled again before every call with a copy of
                                // the dataset, the customer ID from txtcedula and the shared cupo
                                // results.
                                clsDistrDesc.dsTablasPromociones = dsTablasPromociones.Copy();
                                clsDistrDesc.cedulaCliente = ((TextBox)txtcedula).Text;
                                clsDistrDesc.dtResultadoCupoPromociones = dtResultadoCupoPromociones;
                                if (articuloTipo == "F")
                                {
                                    clsDistrDesc.LogicaNegocios = UbicacionLogicaNegocios;
                                    clsDistrDesc.Conexion = Conexion;
                                    dtResultadoCupoPromociones.DefaultView.RowFilter = "idpromociones=" +
                                        dtPremiosAux.Rows[i]["idPromociones"].ToString();
                                    dtPromocionAux = dtResultadoCupoPromociones.DefaultView.ToTable()
                                        .Copy();
                                    if (dtPromocionAux != null && dtPromocionAux.Rows.Count > 0)
                                    {
                                        // When PorcentajeNeto is below 100, the percentage is
                                        // scaled by it: porcentajePre "20" with PorcentajeNeto 50
                                        // gives 50 × 20 / 100 = 10. porcentajePre itself is
                                        // overwritten, so CasePromocionCont also receives the
                                        // scaled value.
                                        valorPremio = decimal.Parse(porcentajePre);
                                        porcentajeAux = decimal.Parse(dtPromocionAux.Rows[0]["PorcentajeNeto"].ToString());
                                        if (porcentajeAux < 100)
                                        {
                                            valorPremio = (porcentajeAux * valorPremio) / 100;
                                            porcentajePre = valorPremio.ToString();
                                        }
                                    }
                                    clsDistrDesc.distDescuentosPromociones(ref dgDetalle,
                                        decimal.Parse(porcentajePre),
                                        true, dtPremiosAux.Rows[i]["idPromociones"].ToString(),
                                        tipoArticuloParticipante, dtArticulosParticipantes,
                                        valorExtra, dtAuxCupon, IVA1);
                                    AsignarCamposDistDescuentos(true, false, clsDistrDesc);
                                }
                                else
                                {
                                    clsDistrDesc.LogicaNegocios = UbicacionLogicaNegocios;
                                    clsDistrDesc.Conexion = Conexion;
                                    dtResultadoCupoPromociones.DefaultView.RowFilter = "idpromociones=" +
                                                                                       dtPremiosAux.Rows[i][
                                                                                           "idPromociones"].
                                                                                           ToString();
                                    dtPromocionAux =
                                        dtResultadoCupoPromociones.DefaultView.ToTable().Copy();
                                    if (dtPromocionAux != null && dtPromocionAux.Rows.Count > 0)
                                    {
                                        // For other article types, the row's cantidad is scaled
                                        // the same way: cantidad 15 with PorcentajeNeto 40 gives
                                        // 6. With PorcentajeNeto of 100 or more, or with no cupo
                                        // row, the full 15 is used.
                                        valorPremio = decimal.Parse(dtPremiosAux.Rows[i]["cantidad"].ToString());
                                        porcentajeAux =
                                            decimal.Parse(dtPromocionAux.Rows[0]["PorcentajeNeto"].ToString());
                                        if (porcentajeAux < 100)
                                        {
                                            valorPremio = (porcentajeAux * valorPremio) / 100;
                                        }
                                        else
                                            valorPremio =
                                                decimal.Parse(dtPremiosAux.Rows[i]["cantidad"].ToString());

                                    }
                                    else
                                        valorPremio = decimal.Parse(dtPremiosAux.Rows[i]["cantidad"].ToString());
                                    clsDistrDesc.distDescuentosPromociones(ref dgDetalle, valorPremio,
                                        true, dtPremiosAux.Rows[i]["idPromociones"].ToString(),
                                        tipoArticuloParticipante, dtArticulosParticipantes,
                                        valorExtra, dtAuxCupon, IVA1);
                                    AsignarCamposDistDescuentos(true, false, clsDistrDesc);
                                }

                                // CasePromocionCont reads the distributor's article discounts
                                // through DtArticulosDescuentos, so that property must be set
                                // before the call.
                                pMethodos.DtArticulosDescuentos = clsDistrDesc.dtArticulosDescuentos;
                                pMethodos.CasePromocionCont(dtDescuentosTabla, dtDescuentosTabla2, dtPremiosAux, articuloTipo, porcentajePre, i);    
                                // Case S adds to the running total, while the other cases
                                // overwrite it with tDescProm. Step 6 recomputes the total either
                                // way.
                                totalDescuento = totalDescuento + clsDistrDesc.tDescProm;                                
                                break;
                            case "P":

                                // Si los Artículos participantes son artículos registrados en la promoción
                                dtAuxParams2 = dsTablasPromociones.Tables["PV_PROMOCIONES_ARTICULOS"].Copy();
                                // Participants are the articles registered for this promotion.
                                dtAuxParams2.DefaultView.RowFilter = " idPromociones=" + dtPremiosAux.Rows[i]["idPromociones"].ToString();
                                dtArticulosParticipantes = dtAuxParams2.DefaultView.ToTable().Copy();
                                pMethodos.existeCupon(dtPremiosAux, dtArticulosCupon, i);
                                dtAuxCupon = pMethodos.DtAuxCupon;
                                // When coupons exist, participants are cut down to articles whose
                                // coupon is confirmed. Coupon rows A ('S') and B ('N') keep only
                                // participant A. If no coupon is confirmed, no article takes part.
                                if (dtAuxCupon != null && dtAuxCupon.Rows.Count > 0)
                                {                                    
                                    dtAuxCupon = obtenerArticulosCuponDFArticulos(dtAuxCupon, dgDetalle,
                                        dtArticulosParticipantes, dtPremiosAux.Rows[i]["idPromociones"].ToString());

                                    dtAuxCupon.DefaultView.RowFilter = "TieneCupon='S'";
                                    dtAuxCupon = dtAuxCupon.DefaultView.ToTable();
                                    idsPromociones = "";
                                    // Codes are quoted because the Codigo filter compares text,
                                    // giving a list such as "'A','B'".
                                    for (j = 0; j < dtAuxCupon.Rows.Count; j++)
                                    {
                                        if (idsPromociones == "")
                                            idsPromociones = "'" + dtAuxCupon.Rows[j]["codigoPremio"].ToString() + "'";
                                        else
                                            idsPromociones = idsPromociones + ",'" + dtAuxCupon.Rows[j]["codigoPremio"].ToString() + "'";
                                    }

                                    if (idsPromociones != "")
                                    {
                                        dtArticulosParticipantes.DefaultView.RowFilter = "Codigo in(" + idsPromociones + ")";
                                        dtArticulosParticipantes = dtArticulosParticipantes.DefaultView.ToTable();
                                    }
                                    else
                                    {
                                        dtArticulosParticipantes.Rows.Clear();
                                    }
                                    
                                }

                                clsDistrDesc.dsTablasPromociones = dsTablasPromociones.Copy();
                                clsDistrDesc.cedulaCliente = ((TextBox)txtcedula).Text;
                                clsDistrDesc.dtResultadoCupoPromociones = dtResultadoCupoPromociones;
                                if (es_promocional)
                                {
                                    clsDistrDesc.LogicaNegocios = UbicacionLogicaNegocios;
                                    clsDistrDesc.Conexion = Conexion;
                                    // Promotional promotions pass 0 as the value along with the
                                    // extra true argument. es_promocionalPVP is read back from the
                                    // distributor right after.
                                    clsDistrDesc.distDescuentosPromociones(ref dgDetalle, 0,
                                        true, dtPremiosAux.Rows[i]["idPromociones"].ToString(),
                                        tipoArticuloParticipante, dtArticulosParticipantes,
                                        valorExtra, dtAuxCupon, IVA1, true);

                                    AsignarCamposDistDescuentos(true, false, clsDistrDesc);
                                    es_promocionalPVP = clsDistrDesc.es_PromocionalPVP;
                                }
                                else
                                {
                                    // Non-promotional promotions use the same 'F' percentage or
                                    // cantidad scaling as case S.
                                    if (articuloTipo == "F")
                                    {
                                        clsDistrDesc.LogicaNegocios = UbicacionLogicaNegocios;
                                        clsDistrDesc.Conexion = Conexion;
                                        dtResultadoCupoPromociones.DefaultView.RowFilter = "idpromociones=" +
                                            dtPremiosAux.Rows[i]["idPromociones"].ToString();
                                        dtPromocionAux = dtResultadoCupoPromociones.DefaultView.ToTable().Copy();
                                        if (dtPromocionAux != null && dtPromocionAux.Rows.Count > 0)
                                        {
                                            valorPremio = decimal.Parse(porcentajePre);
                                            porcentajeAux = decimal.Parse(dtPromocionAux.Rows[0]["PorcentajeNeto"].ToString());
                                            if (porcentajeAux < 100)
                                            {
                                                valorPremio = (porcentajeAux * valorPremio) / 100;
                                                porcentajePre = valorPremio.ToString();
                                            }
                                        }

                                        clsDistrDesc.distDescuentosPromociones(ref dgDetalle,
                                            decimal.Parse(porcentajePre),
                                            true, dtPremiosAux.Rows[i]["idPromociones"].ToString(),
                                            tipoArticuloParticipante, dtArticulosParticipantes,
                                            valorExtra, dtAuxCupon, IVA1);
                                        AsignarCamposDistDescuentos(true, false, clsDistrDesc);
                                    }
                                    else
                                    {
                                        clsDistrDesc.LogicaNegocios = UbicacionLogicaNegocios;
                                        clsDistrDesc.Conexion = Conexion;
                                        dtResultadoCupoPromociones.DefaultView.RowFilter = "idpromociones=" +
                                                                                           dtPremiosAux.Rows[i][
                                                                                               "idPromociones"].
                                                                                               ToString();
                                        dtPromocionAux =
                                            dtResultadoCupoPromociones.DefaultView.ToTable().Copy();
                                        if (dtPromocionAux != null && dtPromocionAux.Rows.Count > 0)
                                        {
                                            valorPremio = decimal.Parse(dtPremiosAux.Rows[i]["cantidad"].ToString());
                                            porcentajeAux =
                                                decimal.Parse(dtPromocionAux.Rows[0]["PorcentajeNeto"].ToString());
                                            if (porcentajeAux < 100)
                                            {
                                                valorPremio = (porcentajeAux * valorPremio) / 100;
                                            }
                                            else
                                                valorPremio =
                                                    decimal.Parse(dtPremiosAux.Rows[i]["cantidad"].ToString());

                                        }
                                        else
                                            valorPremio = decimal.Parse(dtPremiosAux.Rows[i]["cantidad"].ToString());
                                        clsDistrDesc.distDescuentosPromociones(ref dgDetalle, valorPremio,
                                            true, dtPremiosAux.Rows[i]["idPromociones"].ToString(),
                                            tipoArticuloParticipante, dtArticulosParticipantes,
                                            valorExtra, dtAuxCupon, IVA1);
                                        AsignarCamposDistDescuentos(true, false, clsDistrDesc);
                                    }

                                }
                                // As in cases C, L and G, this overwrites the running total with
                                // the distributor's tDescProm for this promotion.
                                totalDescuento = clsDistrDesc.tDescProm;

                                // The distributor's article discounts are passed to
                                // CasePromocionCont only when there are some.
                                if (clsDistrDesc.dtArticulosDescuentos != null && clsDistrDesc.dtArticulosDescuentos.Rows.Count > 0)
                                {
                                    pMethodos.DtArticulosDescuentos = clsDistrDesc.dtArticulosDescuentos;
                                    pMethodos.CasePromocionCont(dtDescuentosTabla, dtDescuentosTabla2, dtPremiosAux, articuloTipo, porcentajePre, i);                                    
                                }

                                // Each promotional discount line from the distributor becomes a
                                // row of the form's dtPV_PromocionesDescuentoPromocional, tagged
                                // with this promotion ID, the branch, the office and the user.
                                if (clsDistrDesc.dtPV_PromocionesDescuentoPromocional != null &&
                                    clsDistrDesc.dtPV_PromocionesDescuentoPromocional.Rows.Count > 0)
                                {
                                    // The column is added when needed, in case the schema loaded
                                    // by the top 0 query lacks it.
                                    if (!dtPV_PromocionesDescuentoPromocional.Columns.Contains("porcentaje_Asume_lab"))
                                        dtPV_PromocionesDescuentoPromocional.Columns.Add("porcentaje_Asume_lab");
                                    for (int ctrArtPromoDPart = 0; ctrArtPromoDPart < clsDistrDesc.dtPV_PromocionesDescuentoPromocional.Rows.Count;
                                        ctrArtPromoDPart++)
                                    {
                                        // int.Parse throws a FormatException when
                                        // porcentaje_asume_lab is empty or not a whole number.
                                        indTipoPromoAux = int.Parse(clsDistrDesc.dtPV_PromocionesDescuentoPromocional.Rows[ctrArtPromoDPart]["porcentaje_asume_lab"].ToString());
                                        drPromoDescuentoPromocional = dtPV_PromocionesDescuentoPromocional.NewRow();
                                        drPromoDescuentoPromocional["IDPROMOCIONES"] =
                                            dtPremiosAux.Rows[i]["idPromociones"].ToString();
                                        drPromoDescuentoPromocional["pdp_sucursal"] = strSucursal;
                                        drPromoDescuentoPromocional["pdp_oficina"] = strOficina;
                                        // Invoice-specific fields get fixed values: document type
                                        // "F", empty series and client ID, and "1900/01/01" for
                                        // every date. pdp_valor_asume is always 0.
                                        drPromoDescuentoPromocional["pdp_tipo_documento"] = "F";
                                        drPromoDescuentoPromocional["pdp_serie_factura"] = "";
                                        drPromoDescuentoPromocional["pdp_codigo_producto"] = clsDistrDesc.dtPV_PromocionesDescuentoPromocional.Rows[ctrArtPromoDPart]["codigo_Producto"].ToString();
                                        drPromoDescuentoPromocional["pdp_fecha_factura"] = "1900/01/01";
                                        drPromoDescuentoPromocional["pdp_numero_id_cliente"] = "";
                                        drPromoDescuentoPromocional["pdp_cantidad_vendida"] = clsDistrDesc.dtPV_PromocionesDescuentoPromocional.Rows[ctrArtPromoDPart]["cantidad"].ToString();
                                        drPromoDescuentoPromocional["pdp_pvp"] = clsDistrDesc.dtPV_PromocionesDescuentoPromocional.Rows[ctrArtPromoDPart]["pvp"].ToString();
                                        drPromoDescuentoPromocional["pdp_pvf"] = clsDistrDesc.dtPV_PromocionesDescuentoPromocional.Rows[ctrArtPromoDPart]["pvf"].ToString();
                                        drPromoDescuentoPromocional["pdp_valor_descuento"] = clsDistrDesc.dtPV_PromocionesDescuentoPromocional.Rows[ctrArtPromoDPart]["valor_Descuento"].ToString();
                                        drPromoDescuentoPromocional["pdp_porcentaje_descuento"] = clsDistrDesc.dtPV_PromocionesDescuentoPromocional.Rows[ctrArtPromoDPart]["porcentaje_descuento"].ToString();
                                        drPromoDescuentoPromocional["pdp_valor_pos"] = clsDistrDesc.dtPV_PromocionesDescuentoPromocional.Rows[ctrArtPromoDPart]["valor_pos"].ToString();
                                        drPromoDescuentoPromocional["pdp_valor_asume"] = 0;
                                        drPromoDescuentoPromocional["pdp_asume_total"] = clsDistrDesc.dtPV_PromocionesDescuentoPromocional.Rows[ctrArtPromoDPart]["asume_Total"].ToString();
                                        drPromoDescuentoPromocional["pdp_usuario_creacion"] = strUsuario;
                                        drPromoDescuentoPromocional["pdp_fecha_creacion"] = "1900/01/01";
                                        drPromoDescuentoPromocional["pdp_usuario_modifica"] = "";
                                        drPromoDescuentoPromocional["pdp_fecha_modifica"] = "1900/01/01";
                                        drPromoDescuentoPromocional["porcentaje_Asume_lab"] = indTipoPromoAux;
                                        dtPV_PromocionesDescuentoPromocional.Rows.Add(drPromoDescuentoPromocional);

                                    }

                                }
                                break;
                            // Case C follows case P, with class participants from
                            // PV_PROMOCIONES_CLASES. Its promotional call passes the row's
                            // cantidad where case P passes 0, and it does not read back
                            // es_PromocionalPVP.
                            case "C":
                                pMethodos.existeCupon(dtPremiosAux, dtArticulosCupon, i);
                                dtAuxCupon = pMethodos.DtAuxCupon;
                                dtAuxParams2 = dsTablasPromociones.Tables["PV_PROMOCIONES_CLASES"].Copy();
                                dtAuxParams2.DefaultView.RowFilter = " idPromociones=" + dtPremiosAux.Rows[i]["idPromociones"].ToString();
                                dtClasesPArticipantes = dtAuxParams2.DefaultView.ToTable().Copy();
                                // Coupon articles are refined against the participating classes.
                                // Unlike case P, the participants themselves are not cut down to
                                // confirmed coupons.
                                if (dtAuxCupon != null && dtAuxCupon.Rows.Count > 0)
                                    dtAuxCupon = obtenerArticulosCuponDFClases(dtAuxCupon, dgDetalle,
                                        dtClasesPArticipantes, dtPremiosAux.Rows[i]["idPromociones"].ToString());

                                clsDistrDesc.dsTablasPromociones = dsTablasPromociones.Copy();
                                clsDistrDesc.cedulaCliente = ((TextBox)txtcedula).Text;
                                clsDistrDesc.dtResultadoCupoPromociones = dtResultadoCupoPromociones;
                                if (es_promocional)
                                {
                                    clsDistrDesc.LogicaNegocios = UbicacionLogicaNegocios;
                                    clsDistrDesc.Conexion = Conexion;
                                    clsDistrDesc.distDescuentosPromociones(ref dgDetalle,
                                        decimal.Parse(dtPremiosAux.Rows[i]["cantidad"].ToString()),
                                        true, dtPremiosAux.Rows[i]["idPromociones"].ToString(),
                                        tipoArticuloParticipante, dtClasesPArticipantes, valorExtra, dtAuxCupon, IVA1, true);
                                    AsignarCamposDistDescuentos(true, false, clsDistrDesc);
                                }
                                else
                                {
                                    if (articuloTipo == "F")
                                    {
                                        clsDistrDesc.LogicaNegocios = UbicacionLogicaNegocios;
                                        clsDistrDesc.Conexion = Conexion;
                                        dtResultadoCupoPromociones.DefaultView.RowFilter = "idpromociones=" +
                                            dtPremiosAux.Rows[i]["idPromociones"].ToString();
                                        dtPromocionAux = dtResultadoCupoPromociones.DefaultView.ToTable().Copy();
                                        if (dtPromocionAux != null && dtPromocionAux.Rows.Count > 0)
                                        {
                                            valorPremio = decimal.Parse(porcentajePre);
                                            porcentajeAux = decimal.Parse(dtPromocionAux.Rows[0]["PorcentajeNeto"].ToString());
                                            if (porcentajeAux < 100)
                                            {
                                                valorPremio = (porcentajeAux * valorPremio) / 100;
                                                porcentajePre = valorPremio.ToString();
                                            }
                                        }
                                        clsDistrDesc.distDescuentosPromociones(ref dgDetalle, decimal.Parse(porcentajePre),
                                            true, dtPremiosAux.Rows[i]["idPromociones"].ToString(),
                                            tipoArticuloParticipante, dtClasesPArticipantes, valorExtra, dtAuxCupon
                                            , IVA1);
                                        AsignarCamposDistDescuentos(true, false, clsDistrDesc);
                                    }
                                    else
                                    {
                                        clsDistrDesc.LogicaNegocios = UbicacionLogicaNegocios;
                                        clsDistrDesc.Conexion = Conexion;
                                        dtResultadoCupoPromociones.DefaultView.RowFilter = "idpromociones=" +
                                                                                           dtPremiosAux.Rows[i][
                                                                                               "idPromociones"].
                                                                                               ToString();
                                        dtPromocionAux =
                                            dtResultadoCupoPromociones.DefaultView.ToTable().Copy();
                                        if (dtPromocionAux != null && dtPromocionAux.Rows.Count > 0)
                                        {
                                            valorPremio = decimal.Parse(dtPremiosAux.Rows[i]["cantidad"].ToString());
                                            porcentajeAux =
                                                decimal.Parse(dtPromocionAux.Rows[0]["PorcentajeNeto"].ToString());
                                            if (porcentajeAux < 100)
                                            {
                                                valorPremio = (porcentajeAux * valorPremio) / 100;
                                            }
                                            else
                                                valorPremio =
                                                    decimal.Parse(dtPremiosAux.Rows[i]["cantidad"].ToString());

                                        }
                                        else
                                            valorPremio = decimal.Parse(dtPremiosAux.Rows[i]["cantidad"].ToString());
                                        clsDistrDesc.distDescuentosPromociones(ref dgDetalle, valorPremio,
                                            true, dtPremiosAux.Rows[i]["idPromociones"].ToString(),
                                            tipoArticuloParticipante, dtClasesPArticipantes, valorExtra, dtAuxCupon, IVA1);
                                        AsignarCamposDistDescuentos(true, false, clsDistrDesc);
                                    }
                                }
                                // Overwrites the running total in the same way as case P.
                                totalDescuento = clsDistrDesc.tDescProm;
                                if (clsDistrDesc.dtArticulosDescuentos != null && clsDistrDesc.dtArticulosDescuentos.Rows.Count > 0)
                                {
                                    pMethodos.DtArticulosDescuentos = clsDistrDesc.dtArticulosDescuentos;
                                    pMethodos.CasePromocionCont(dtDescuentosTabla, dtDescuentosTabla2, dtPremiosAux, articuloTipo, porcentajePre, i);                                    
                                }
                                if (clsDistrDesc.dtPV_PromocionesDescuentoPromocional != null &&
                                    clsDistrDesc.dtPV_PromocionesDescuentoPromocional.Rows.Count > 0)
                                {
                                    if (!dtPV_PromocionesDescuentoPromocional.Columns.Contains("porcentaje_Asume_lab"))
                                        dtPV_PromocionesDescuentoPromocional.Columns.Add("porcentaje_Asume_lab");
                                    for (int ctrArtPromoDPart = 0; ctrArtPromoDPart < clsDistrDesc.dtPV_PromocionesDescuentoPromocional.Rows.Count;
                                        ctrArtPromoDPart++)
                                    {
                                        indTipoPromoAux = int.Parse(clsDistrDesc.dtPV_PromocionesDescuentoPromocional.Rows[ctrArtPromoDPart]["porcentaje_asume_lab"].ToString());
                                        drPromoDescuentoPromocional = dtPV_PromocionesDescuentoPromocional.NewRow();
                                        drPromoDescuentoPromocional["IDPROMOCIONES"] =
                                            dtPremiosAux.Rows[i]["idPromociones"].ToString();
                                        drPromoDescuentoPromocional["pdp_sucursal"] = strSucursal;
                                        drPromoDescuentoPromocional["pdp_oficina"] = strOficina;
                                        drPromoDescuentoPromocional["pdp_tipo_documento"] = "F";
                                        drPromoDescuentoPromocional["pdp_serie_factura"] = "";
                                        drPromoDescuentoPromocional["pdp_codigo_producto"] = clsDistrDesc.dtPV_PromocionesDescuentoPromocional.Rows[ctrArtPromoDPart]["codigo_Producto"].ToString();
                                        drPromoDescuentoPromocional["pdp_fecha_factura"] = "1900/01/01";
                                        drPromoDescuentoPromocional["pdp_numero_id_cliente"] = "";
                                        drPromoDescuentoPromocional["pdp_cantidad_vendida"] = clsDistrDesc.dtPV_PromocionesDescuentoPromocional.Rows[ctrArtPromoDPart]["cantidad"].ToString();
                                        drPromoDescuentoPromocional["pdp_pvp"] = clsDistrDesc.dtPV_PromocionesDescuentoPromocional.Rows[ctrArtPromoDPart]["pvp"].ToString();
                                        drPromoDescuentoPromocional["pdp_pvf"] = clsDistrDesc.dtPV_PromocionesDescuentoPromocional.Rows[ctrArtPromoDPart]["pvf"].ToString();
                                        drPromoDescuentoPromocional["pdp_valor_descuento"] = clsDistrDesc.dtPV_PromocionesDescuentoPromocional.Rows[ctrArtPromoDPart]["valor_Descuento"].ToString();
                                        drPromoDescuentoPromocional["pdp_porcentaje_descuento"] = clsDistrDesc.dtPV_PromocionesDescuentoPromocional.Rows[ctrArtPromoDPart]["porcentaje_descuento"].ToString();
                                        drPromoDescuentoPromocional["pdp_valor_pos"] = clsDistrDesc.dtPV_PromocionesDescuentoPromocional.Rows[ctrArtPromoDPart]["valor_pos"].ToString();
                                        drPromoDescuentoPromocional["pdp_valor_asume"] = 0;
                                        drPromoDescuentoPromocional["pdp_asume_total"] = clsDistrDesc.dtPV_PromocionesDescuentoPromocional.Rows[ctrArtPromoDPart]["asume_Total"].ToString();
                                        drPromoDescuentoPromocional["pdp_usuario_creacion"] = strUsuario;
                                        drPromoDescuentoPromocional["pdp_fecha_creacion"] = "1900/01/01";
                                        drPromoDescuentoPromocional["pdp_usuario_modifica"] = "";
                                        drPromoDescuentoPromocional["pdp_fecha_modifica"] = "1900/01/01";
                                        drPromoDescuentoPromocional["porcentaje_Asume_lab"] = indTipoPromoAux;
                                        dtPV_PromocionesDescuentoPromocional.Rows.Add(drPromoDescuentoPromocional);
                                    }

                                }
                                break;
                            // Case L follows case C, with participants from PV_PROMOCIONES_LINEAS
                            // and obtenerArticulosCuponDFLineas for the coupon refinement.
                            case "L":
                                dtAuxParams2 = dsTablasPromociones.Tables["PV_PROMOCIONES_LINEAS"].Copy();
                                dtAuxParams2.DefaultView.RowFilter = "idPromociones=" + dtPremiosAux.Rows[i]["idPromociones"].ToString();
                                dtLineasParticipantes = dtAuxParams2.DefaultView.ToTable().Copy();
                                pMethodos.existeCupon(dtPremiosAux, dtArticulosCupon, i);
                                dtAuxCupon = pMethodos.DtAuxCupon;
                                if (dtAuxCupon != null && dtAuxCupon.Rows.Count > 0)
                                    dtAuxCupon = obtenerArticulosCuponDFLineas(dtAuxCupon, dgDetalle,
                                        dtLineasParticipantes, dtPremiosAux.Rows[i]["idPromociones"].ToString());
                                clsDistrDesc.dsTablasPromociones = dsTablasPromociones.Copy();
                                clsDistrDesc.cedulaCliente = ((TextBox)txtcedula).Text;
                                clsDistrDesc.dtResultadoCupoPromociones = dtResultadoCupoPromociones;
                                if (es_promocional)
                                {
                                    clsDistrDesc.LogicaNegocios = UbicacionLogicaNegocios;
                                    clsDistrDesc.Conexion = Conexion;
                                    clsDistrDesc.distDescuentosPromociones(ref dgDetalle,
                                        decimal.Parse(dtPremiosAux.Rows[i]["cantidad"].ToString()),
                                        true, dtPremiosAux.Rows[i]["idPromociones"].ToString(),
                                        tipoArticuloParticipante, dtLineasParticipantes, valorExtra, dtAuxCupon, IVA1, true);
                                    AsignarCamposDistDescuentos(true, false, clsDistrDesc);
                                }
                                else
                                {
                                    if (articuloTipo == "F")
                                    {
                                        clsDistrDesc.LogicaNegocios = UbicacionLogicaNegocios;
                                        clsDistrDesc.Conexion = Conexion;
                                        dtResultadoCupoPromociones.DefaultView.RowFilter = "idpromociones=" +
                                            dtPremiosAux.Rows[i]["idPromociones"].ToString();
                                        dtPromocionAux = dtResultadoCupoPromociones.DefaultView.ToTable().Copy();
                                        if (dtPromocionAux != null && dtPromocionAux.Rows.Count > 0)
                                        {
                                            valorPremio = decimal.Parse(porcentajePre);
                                            porcentajeAux = decimal.Parse(dtPromocionAux.Rows[0]["PorcentajeNeto"].ToString());
                                            if (porcentajeAux < 100)
                                            {
                                                valorPremio = (porcentajeAux * valorPremio) / 100;
                                                porcentajePre = valorPremio.ToString();
                                            }
                                        }
                                        clsDistrDesc.distDescuentosPromociones(ref dgDetalle, decimal.Parse(porcentajePre),
                                            true, dtPremiosAux.Rows[i]["idPromociones"].ToString(),
                                            tipoArticuloParticipante, dtLineasParticipantes, valorExtra, dtAuxCupon
                                            , IVA1);
                                        AsignarCamposDistDescuentos(true, false, clsDistrDesc);
                                    }
                                    else
                                    {
                                        clsDistrDesc.LogicaNegocios = UbicacionLogicaNegocios;
                                        clsDistrDesc.Conexion = Conexion;
                                        dtResultadoCupoPromociones.DefaultView.RowFilter = "idpromociones=" +
                                                                                           dtPremiosAux.Rows[i][
                                                                                               "idPromociones"].
                                                                                               ToString();
                                        dtPromocionAux =
                                            dtResultadoCupoPromociones.DefaultView.ToTable().Copy();
                                        if (dtPromocionAux != null && dtPromocionAux.Rows.Count > 0)
                                        {
                                            valorPremio = decimal.Parse(dtPremiosAux.Rows[i]["cantidad"].ToString());
                                            porcentajeAux =
                                                decimal.Parse(dtPromocionAux.Rows[0]["PorcentajeNeto"].ToString());
                                            if (porcentajeAux < 100)
                                            {
                                                valorPremio = (porcentajeAux * valorPremio) / 100;
                                            }
                                            else
                                                valorPremio =
                                                    decimal.Parse(dtPremiosAux.Rows[i]["cantidad"].ToString());

                                        }
                                        else
                                            valorPremio = decimal.Parse(dtPremiosAux.Rows[i]["cantidad"].ToString());
                                        clsDistrDesc.distDescuentosPromociones(ref dgDetalle, valorPremio,
                                            true, dtPremiosAux.Rows[i]["idPromociones"].ToString(),
                                            tipoArticuloParticipante, dtLineasParticipantes, valorExtra, dtAuxCupon, IVA1);
                                        AsignarCamposDistDescuentos(true, false, clsDistrDesc);
                                    }
                                }
                                // Overwrites the running total in the same way as cases P and C.
                                totalDescuento = clsDistrDesc.tDescProm;
                                if (clsDistrDesc.dtArticulosDescuentos != null && clsDistrDesc.dtArticulosDescuentos.Rows.Count > 0)
                                {
                                    pMethodos.DtArticulosDescuentos = clsDistrDesc.dtArticulosDescuentos;
                                    pMethodos.CasePromocionCont(dtDescuentosTabla, dtDescuentosTabla2, dtPremiosAux,
                                        articuloTipo, porcentajePre, i);
                                }
                                if (clsDistrDesc.dtPV_PromocionesDescuentoPromocional != null &&
                                    clsDistrDesc.dtPV_PromocionesDescuentoPromocional.Rows.Count > 0)
                                {
                                    if (!dtPV_PromocionesDescuentoPromocional.Columns.Contains("porcentaje_Asume_lab"))
                                        dtPV_PromocionesDescuentoPromocional.Columns.Add("porcentaje_Asume_lab");
                                    for (int ctrArtPromoDPart = 0; ctrArtPromoDPart < clsDistrDesc.dtPV_PromocionesDescuentoPromocional.Rows.Count;
                                        ctrArtPromoDPart++)
                                    {
                                        indTipoPromoAux = int.Parse(clsDistrDesc.dtPV_PromocionesDescuentoPromocional.Rows[ctrArtPromoDPart]["porcentaje_asume_lab"].ToString());
                                        drPromoDescuentoPromocional = dtPV_PromocionesDescuentoPromocional.NewRow();
                                        drPromoDescuentoPromocional["IDPROMOCIONES"] =
                                            dtPremiosAux.Rows[i]["idPromociones"].ToString();
                                        drPromoDescuentoPromocional["pdp_sucursal"] = strSucursal;
                                        drPromoDescuentoPromocional["pdp_oficina"] = strOficina;
                                        drPromoDescuentoPromocional["pdp_tipo_documento"] = "F";
                                        drPromoDescuentoPromocional["pdp_serie_factura"] = "";
                                        drPromoDescuentoPromocional["pdp_codigo_producto"] = clsDistrDesc.dtPV_PromocionesDescuentoPromocional.Rows[ctrArtPromoDPart]["codigo_Producto"].ToString();
                                        drPromoDescuentoPromocional["pdp_fecha_factura"] = "1900/01/01";
                                        drPromoDescuentoPromocional["pdp_numero_id_cliente"] = "";
                                        drPromoDescuentoPromocional["pdp_cantidad_vendida"] = clsDistrDesc.dtPV_PromocionesDescuentoPromocional.Rows[ctrArtPromoDPart]["cantidad"].ToString();
                                        drPromoDescuentoPromocional["pdp_pvp"] = clsDistrDesc.dtPV_PromocionesDescuentoPromocional.Rows[ctrArtPromoDPart]["pvp"].ToString();
                                        drPromoDescuentoPromocional["pdp_pvf"] = clsDistrDesc.dtPV_PromocionesDescuentoPromocional.Rows[ctrArtPromoDPart]["pvf"].ToString();
                                        drPromoDescuentoPromocional["pdp_valor_descuento"] = clsDistrDesc.dtPV_PromocionesDescuentoPromocional.Rows[ctrArtPromoDPart]["valor_Descuento"].ToString();
                                        drPromoDescuentoPromocional["pdp_porcentaje_descuento"] = clsDistrDesc.dtPV_PromocionesDescuentoPromocional.Rows[ctrArtPromoDPart]["porcentaje_descuento"].ToString();
                                        drPromoDescuentoPromocional["pdp_valor_pos"] = clsDistrDesc.dtPV_PromocionesDescuentoPromocional.Rows[ctrArtPromoDPart]["valor_pos"].ToString();
                                        drPromoDescuentoPromocional["pdp_valor_asume"] = 0;
                                        drPromoDescuentoPromocional["pdp_asume_total"] = clsDistrDesc.dtPV_PromocionesDescuentoPromocional.Rows[ctrArtPromoDPart]["asume_Total"].ToString();
                                        drPromoDescuentoPromocional["pdp_usuario_creacion"] = strUsuario;
                                        drPromoDescuentoPromocional["pdp_fecha_creacion"] = "1900/01/01";
                                        drPromoDescuentoPromocional["pdp_usuario_modifica"] = "";
                                        drPromoDescuentoPromocional["pdp_fecha_modifica"] = "1900/01/01";
                                        drPromoDescuentoPromocional["porcentaje_Asume_lab"] = indTipoPromoAux;
                                        dtPV_PromocionesDescuentoPromocional.Rows.Add(drPromoDescuentoPromocional);
                                    }

                                }
                                break;
                            // Case G turns segments into level rows and has no promotional form.
                            // It hands the distributor's article discounts to CasePromocionCont
                            // without the null or empty check used in cases P, C and L.
                            case "G":

                                // TBL_NIVELES is copied so its DefaultView filter leaves the
                                // shared table as it is.
                                dtNiveles = dsTablasPromociones.Tables["TBL_NIVELES"].Copy();
                                dtAuxParams2 = dsTablasPromociones.Tables["PV_PROMOCIONES_SEGMENTOS"].Copy();
                                dtAuxParams2.DefaultView.RowFilter = " idPromociones=" +
                                                                     dtPremiosAux.Rows[i]["idPromociones"].ToString();
                                dtSegmentosParticipantes = dtAuxParams2.DefaultView.ToTable().Copy();

                                // Copy followed by Rows.Clear gives an empty table with the level
                                // columns, ready to collect the matches.
                                dtAuxParams3 = dtNiveles.Copy();
                                dtAuxParams3.Rows.Clear();
                                // Holds the cod_nivel_segmento values already collected, and is
                                // created anew for each promotion.
                                HashSet<string> codigosNivel = new HashSet<string>();

                                for (j = 0; j < dtSegmentosParticipantes.Rows.Count; j++)
                                {
                                    // The column name is built from profundidad. A segment with
                                    // profundidad 2 and nivel 15 filters "cod_nivel2=15", which
                                    // picks every level row with that code at that depth.
                                    dtNiveles.DefaultView.RowFilter = "cod_nivel" + dtSegmentosParticipantes.Rows[j][
                                                                          "profundidad"].ToString() + "=" +
                                                                      dtSegmentosParticipantes.Rows[j][
                                                                          "nivel"].ToString();
                                    dtNivelesTemp = dtNiveles.DefaultView.ToTable().Copy();
                                    for (k = 0; k < dtNivelesTemp.Rows.Count; k++)
                                    {
                                        // A level reached through two segments is imported once.
                                        if (codigosNivel.Add(dtNivelesTemp.Rows[k]["cod_nivel_segmento"].ToString()))
                                            dtAuxParams3.ImportRow(dtNivelesTemp.Rows[k]);
                                    }
                                }
                                // The resolved level rows replace the segment definitions as
                                // participants.
                                dtSegmentosParticipantes = dtAuxParams3.Copy();
                                // Each collected level row is stamped with the promotion ID. The
                                // column is added first in case the level table lacks it.
                                if (!dtSegmentosParticipantes.Columns.Contains("IDPROMOCIONES"))
                                    dtSegmentosParticipantes.Columns.Add("IDPROMOCIONES");
                                for (j = 0; j < dtSegmentosParticipantes.Rows.Count; j++)
                                {
                                    dtSegmentosParticipantes.Rows[j]["IDPROMOCIONES"] = dtPremiosAux.Rows[i]["idPromociones"].ToString();
                                }

                                // Coupon articles are refined against the resolved segments only
                                // when this row has coupons.
                                pMethodos.existeCupon(dtPremiosAux, dtArticulosCupon, i);
                                dtAuxCupon = pMethodos.DtAuxCupon;
                                if (dtAuxCupon != null && dtAuxCupon.Rows.Count > 0)
                                    dtAuxCupon = obtenerArticulosCuponDFSegmentos(dtAuxCupon, dgDetalle,
                                        dtSegmentosParticipantes, dtPremiosAux.Rows[i]["idPromociones"].ToString());

                                clsDistrDesc.dsTablasPromociones = dsTablasPromociones.Copy();
                                clsDistrDesc.cedulaCliente = ((TextBox)txtcedula).Text;
                                clsDistrDesc.dtResultadoCupoPromociones = dtResultadoCupoPromociones;
                                // Only the 'F' test chooses between the percentage and the
                                // cantidad here, and es_promocional is not consulted.
                                if (articuloTipo == "F")
                                {
                                    clsDistrDesc.LogicaNegocios = UbicacionLogicaNegocios;
                                    clsDistrDesc.Conexion = Conexion;
                                    dtResultadoCupoPromociones.DefaultView.RowFilter = "idpromociones=" +
                                        dtPremiosAux.Rows[i]["idPromociones"].ToString();
                                    dtPromocionAux = dtResultadoCupoPromociones.DefaultView.ToTable().Copy();
                                    if (dtPromocionAux != null && dtPromocionAux.Rows.Count > 0)
                                    {
                                        valorPremio = decimal.Parse(porcentajePre);
                                        porcentajeAux = decimal.Parse(dtPromocionAux.Rows[0]["PorcentajeNeto"].ToString());
                                        if (porcentajeAux < 100)
                                        {
                                            valorPremio = (porcentajeAux * valorPremio) / 100;
                                            porcentajePre = valorPremio.ToString();
                                        }
                                    }
                                    clsDistrDesc.distDescuentosPromociones(ref dgDetalle, decimal.Parse(porcentajePre),
                                        true, dtPremiosAux.Rows[i]["idPromociones"].ToString(),
                                        tipoArticuloParticipante, dtSegmentosParticipantes, valorExtra, dtAuxCupon, IVA1);
                                    AsignarCamposDistDescuentos(true, false, clsDistrDesc);
                                }
                                else
                                {
                                    clsDistrDesc.LogicaNegocios = UbicacionLogicaNegocios;
                                    clsDistrDesc.Conexion = Conexion;
                                    dtResultadoCupoPromociones.DefaultView.RowFilter = "idpromociones=" +
                                                                                       dtPremiosAux.Rows[i][
                                                                                           "idPromociones"].
                                                                                           ToString();
                                    dtPromocionAux =
                                        dtResultadoCupoPromociones.DefaultView.ToTable().Copy();
                                    if (dtPromocionAux != null && dtPromocionAux.Rows.Count > 0)
                                    {
                                        valorPremio = decimal.Parse(dtPremiosAux.Rows[i]["cantidad"].ToString());
                                        porcentajeAux =
                                            decimal.Parse(dtPromocionAux.Rows[0]["PorcentajeNeto"].ToString());
                                        if (porcentajeAux < 100)
                                        {
                                            valorPremio = (porcentajeAux * valorPremio) / 100;
                                        }
                                        else
                                            valorPremio =
                                                decimal.Parse(dtPremiosAux.Rows[i]["cantidad"].ToString());

                                    }
                                    else
                                        valorPremio = decimal.Parse(dtPremiosAux.Rows[i]["cantidad"].ToString());
                                    clsDistrDesc.distDescuentosPromociones(ref dgDetalle, valorPremio,
                                        true, dtPremiosAux.Rows[i]["idPromociones"].ToString(),
                                        tipoArticuloParticipante, dtSegmentosParticipantes, valorExtra, dtAuxCupon, IVA1);
                                    AsignarCamposDistDescuentos(true, false, clsDistrDesc);
                                }
                                totalDescuento = clsDistrDesc.tDescProm;

                                pMethodos.DtArticulosDescuentos = clsDistrDesc.dtArticulosDescuentos;
                                pMethodos.CasePromocionCont(dtDescuentosTabla, dtDescuentosTabla2, dtPremiosAux, articuloTipo, porcentajePre, i);    
                                break;

                        }
                       
                        ((TextBox)txtTotalFactura).Text = (Math.Round((clsDistrDesc.ValorTotal + valorExtra), 2, MidpointRounding.AwayFromZero)).ToString();
                        // valTotalAux keeps ValorTotal unrounded. The box above shows ValorTotal
                        // plus valorExtra rounded to two places away from zero, so 10.125 shows as
                        // 10.13. Both are refreshed after every percent promotion, so the last one
                        // processed sets the final display.
                        valTotalAux = clsDistrDesc.ValorTotal;
                    }



                }


            }
            #region Paso 5: Al final en caso de no tener ninguna promoción  Se calcula este campo
            // When no percent special article was processed, the distributor is still called once,
            // with value 0, no promotion ID, type "Ninguno" and empty tables. The totals therefore
            // still come from the distributor, and the box is refreshed from it.
            if (!promoPorcentaje)
            {
                clsDistrDesc.dsTablasPromociones = dsTablasPromociones.Copy();
                clsDistrDesc.cedulaCliente = ((TextBox)txtcedula).Text;
                clsDistrDesc.LogicaNegocios = UbicacionLogicaNegocios;
                clsDistrDesc.Conexion = Conexion;
                clsDistrDesc.distDescuentosPromociones(ref dgDetalle, 0, true, "", "Ninguno",
                    new DataTable(), valorExtra, new DataTable(), IVA1);
                AsignarCamposDistDescuentos(true, false, clsDistrDesc);
                ((TextBox)txtTotalFactura).Text = (Math.Round((clsDistrDesc.ValorTotal + valorExtra), 2, MidpointRounding.AwayFromZero)).ToString();
                valTotalAux = clsDistrDesc.ValorTotal;
            }
            #endregion

            #region Paso 6 Filtro de Promociones que tienen Artículos Cupones Válidos en cupón duplicados
            // Step 6 sets totalDescuento to the sum of Cantidad over dtDescuentosTabla, for
            // example 1.50 + 2.25 = 3.75. decimal.Parse reads the text using the current culture.
            totalDescuento = 0;
            for (i = 0; i < dtDescuentosTabla.Rows.Count; i++)
            {
                totalDescuento = totalDescuento + decimal.Parse(dtDescuentosTabla.Rows[i]["Cantidad"].ToString());
            }

            // Merges the discounts into dtPV_PROMOCIONES_FACTURAS, keyed on promotion ID and
            // product code. A new pair is imported, and an existing pair has its Cantidad
            // replaced, not added to.
            for (i = 0; i < dtDescuentosTabla.Rows.Count; i++)
            {
                promoPorcentaje = false;
                // Rows imported earlier in this loop are scanned too. If dtDescuentosTabla holds
                // the same pair twice, the first is imported and the second overwrites its
                // Cantidad.
                for (j = 0; j < dtPV_PROMOCIONES_FACTURAS.Rows.Count; j++)
                {
                    if (dtPV_PROMOCIONES_FACTURAS.Rows[j]["IDPROMOCIONES"].ToString() ==
                        dtDescuentosTabla.Rows[i]["IDPROMOCIONES"].ToString() && dtPV_PROMOCIONES_FACTURAS.Rows[j]["CODIGOPRODUCTO"].ToString() ==
                        dtDescuentosTabla.Rows[i]["CODIGOPRODUCTO"].ToString())
                    {
                        promoPorcentaje = true;
                        break;
                    }
                }

                if (!promoPorcentaje)
                {
                    dtPV_PROMOCIONES_FACTURAS.ImportRow(dtDescuentosTabla.Rows[i]);
                }
                else
                {
                    // j still points at the matching row because the scan broke out there. An
                    // existing (7, A, 3) meeting a new (7, A, 5) ends with Cantidad "5".
                    dtPV_PROMOCIONES_FACTURAS.Rows[j]["Cantidad"] = dtDescuentosTabla.Rows[i]["Cantidad"].ToString();
                }
            }
            #endregion
        }
    }
}
