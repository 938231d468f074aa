/*
 * Applies the promotions offered for a sale to the invoice detail grid and refreshes the invoice,
 * tax and card totals on the payment form. When opcionTab is false, it first narrows the candidate
 * promotions by policy flags and rebuilds the coupon article list in dtArticulosCupon from three
 * sources: coupons loaded earlier, coupons confirmed through artConfirmarCupon, and the promotions
 * in dtPremiosCupon_O. The candidates are then de-duplicated, ranked by the discount order of
 * their price list, and walked in that order. Each special-article percentage promotion sends its
 * participants and amount through clsDistrDesc, which updates dgDetalle and the totals that are
 * read back afterwards. Finally the discount lines in dtDescuentosTabla are summed and merged into
 * dtPV_PROMOCIONES_FACTURAS.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO.Ports;
using System.Windows.Forms;
using System.Xml.Linq;
using System.Xml.Serialization;
using Generales;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using modClientes;
using modControles;
using MedicacionFrecuente;

namespace FormasPago
{
    public partial class frmFormasPago : Form
    {
        // Methods

        private void cargarPremiosDescuentos(DataTable dtPremiosAux)
        {
            int index;
            int Index1;
            int j;
            DataTable dtPremios;
            DataTable dtCupon;
            // Starts as an empty table and is passed unchanged to
            // ConfirmarCuponClientesEspecificos. Nothing in this method adds rows to it.
            DataTable dtPremiosDescuentoParticipantes = new DataTable();
            DataTable AuxDtPV_PROMOCIONES;
            DataTable dtArticulos = new DataTable();
            DataTable dtPromocionestodoscupon;
            DataTable dtAuxiliar;
            DataTable dtAuxiliar2;
            DataTable dtNiveles;
            // Holds the copy of the promotion policy that is narrowed step by step in the coupon
            // section. Every narrowing replaces it with a new table, so the shared PV_PROMOCIONES
            // table in dsTablasPromociones keeps all its rows.
            DataTable AuxPOLITICA;
            DataTable dtNivelesAux;
            DataTable dtPoliticaFiltrada;
            DataTable dtPoliticaPromocional;
            DataTable dtParticipantesAux;
            // Holds the single special-article row found by code for the promotion being applied.
            // Its UMEDIDA decides whether the promotion is applied, and its arte_tipo_articulo
            // sets the origin.
            DataTable dtArticuloEspecial;
            // Holds the coupon rows that promoMet.existeCupon leaves in DtAuxCupon for the current
            // promotion. It is passed to every distDescuentosPromociones call as the recalculation
            // table, and it is replaced on each iteration of the ranked loop.
            DataTable dtRecalcular = new DataTable();
            DataTable dtTablaAux;
            DataTable dtAux2;
            DataRow fila;
            // Has two roles, one after the other. During the ranked loop it records whether any
            // percentage promotion ran. In the final merge loop it is reused as the found flag for
            // an existing invoice row, which only happens after its first role is finished.
            bool PromocionCompra = false;
            // Reused as a scratch list. In the policy and coupon filters it holds comma-separated
            // numeric promotion ids. In the article-participant case it holds quoted article codes
            // instead.
            string strIDPromo = "";
            string sAux = "";
            string OrigenMedico;
            // Holds the value that is actually sent to the distributor after quota scaling. This
            // is either a percentage or a promotion amount, depending on the origin.
            decimal cantidadnueva;
            // Holds the PorcentajeNeto read from the quota row of the current promotion. Only
            // values below 100 change anything.
            decimal porcentaje;
            // Holds the price-list discount order: the office's own configuration, or the global
            // list when the office has none. Its DefaultView filter is changed for every promotion
            // that is ranked.
            DataTable oficinasPermitidas = new DataTable();
            string queryOficinasPermitidas = "";
            //Queries Documentos promocionales - INICIO
            queryOficinasPermitidas = "select top 0 * from PV_PromocionesDescuentoPromocional(nolock)";
            // Because of "top 0", the query asks for no rows, only the columns of
            // PV_PromocionesDescuentoPromocional. The form table is therefore replaced on every
            // call by an empty table with that schema. The promotional-document lines added later
            // in the "P", "C" and "L" cases start from nothing each time.
            dtPV_PromocionesDescuentoPromocional = facturaPV.EjecutarConsulta(queryOficinasPermitidas);
            //Queries Documentos promocionales - FIN

            if (!opcionTab)
            {
                // Works on a copy, so the RowFilter changes below never alter the shared
                // PV_PROMOCIONES table.
                AuxPOLITICA = dsTablasPromociones.Tables["PV_PROMOCIONES"].Copy();
                // Builds a comma-separated list of candidate promotion ids. The ids go into
                // "in(...)" without quotes, so they must be numeric. An empty dtPremiosAux leaves
                // the list empty, and the whole narrowing step is then skipped.
                for (index = 0; index < (dtPremiosAux.Rows.Count);index= index+1)
                {
                    // For example, candidate rows with ids 12, 15 and 12 give "12,15,12". A
                    // repeated id only repeats an entry in the in() list, and it matches the same
                    // policy rows.
                    if (strIDPromo == "")
                    {strIDPromo = dtPremiosAux.Rows[index]["idpromociones"].ToString();}
                    else
                    { strIDPromo = strIDPromo + "," + dtPremiosAux.Rows[index]["idpromociones"].ToString(); }

                }
                if (strIDPromo != "")
                {
                    // Narrows the promotion policy to the promotions offered for this sale.
                    AuxPOLITICA.DefaultView.RowFilter = "idpromociones in(" + strIDPromo + ")";
                    // ToTable on the filtered view gives a new table that holds only the policy
                    // rows of the offered promotions. The later filters on dtPoliticaFiltrada
                    // therefore leave the rows of AuxPOLITICA untouched.
                    dtPoliticaFiltrada = AuxPOLITICA.DefaultView.ToTable().Copy();
                    if (dtPoliticaFiltrada != null && dtPoliticaFiltrada.Rows.Count > 0)
                    {
                        // This check only tests whether any offered promotion is promotional PVP.
                        // The next filter runs on the whole narrowed set again, not just on the
                        // promotional ones.
                        dtPoliticaFiltrada.DefaultView.RowFilter = "pro_es_promocional='S'";
                        dtPoliticaPromocional = dtPoliticaFiltrada.DefaultView.ToTable().Copy();
                        // When no offered promotion is promotional PVP, the Unica_Promocion check
                        // is skipped and every candidate stays in dtPremiosAux.
                        if (dtPoliticaPromocional != null && dtPoliticaPromocional.Rows.Count > 0)
                        {
                            // When a promotional-PVP promotion is present and some offered
                            // promotions are flagged Unica_Promocion='S', only the flagged
                            // promotions stay. When none is flagged, dtPremiosAux keeps every
                            // candidate.
                            dtPoliticaFiltrada.DefaultView.RowFilter = "Unica_Promocion='S'";
                            dtPoliticaPromocional = dtPoliticaFiltrada.DefaultView.ToTable().Copy();
                            if (dtPoliticaPromocional != null && dtPoliticaPromocional.Rows.Count > 0)
                            {
                                // The list is cleared so it now collects only the flagged
                                // promotion ids, not all the candidates.
                                strIDPromo = "";
                                for (int z = 0; z < (dtPoliticaPromocional.Rows.Count); z = z + 1)
                                {
                                    if (strIDPromo == "")
                                    { strIDPromo = dtPoliticaPromocional.Rows[z]["idpromociones"].ToString(); }
                                    else
                                    { strIDPromo = strIDPromo + "," + dtPoliticaPromocional.Rows[z]["idpromociones"].ToString(); }
                                }
                                if (strIDPromo != "")
                                {
                                    // For example, candidates 12, 15 and 20 with only 15 flagged
                                    // give the filter "idpromociones in(15)", and dtPremiosAux
                                    // then keeps only the rows of promotion 15. The filter is set
                                    // on the DefaultView of the table that was passed in, before
                                    // the parameter is pointed at the filtered copy.
                                    dtPremiosAux.DefaultView.RowFilter = "idpromociones in(" + strIDPromo + ")";
                                    // From here on, dtPremiosAux refers to the filtered copy.
                                    // Every later step sees only the kept promotions, including
                                    // the coupon split, the ranking and the application loop.
                                    dtPremiosAux = dtPremiosAux.DefaultView.ToTable().Copy();
                                }
                            }


                        }
                    }
                }

                // The id list is reset because the coupon section reuses it for a different set of
                // ids.
                strIDPromo = "";

                // Separates the promotions that need a coupon. They are passed to
                // artConfirmarCupon further down.
                dtPremiosAux.DefaultView.RowFilter = "REQUIERECUPON='S'";

                // dtPromocionesCupon is a form field. It keeps every column of the
                // coupon-requiring candidate rows and is the input to artConfirmarCupon further
                // down.
                dtPromocionesCupon = dtPremiosAux.DefaultView.ToTable().Copy();

                // The copies are taken before the clear, so dtPremios and dtCupon keep the coupon
                // articles loaded before this call.
                dtPremios = dtArticulosCupon.Copy();
                // dtCupon keeps every previously loaded coupon row. It is the base that confirmed
                // TieneCupon flags are copied back onto, and it is passed to both coupon
                // confirmation calls. dtPremios starts with the same rows but is narrowed below.
                dtCupon = dtArticulosCupon.Copy();
                dtArticulosCupon.Rows.Clear();

                // promoMet receives dtPremios while it still holds every coupon article loaded
                // before this call, before the client and laboratory filters below narrow it.
                promoMet.DtAux1 = dtPremios;
                // The table was cleared just above, so this branch always runs when opcionTab is
                // false.
                if (dtArticulosCupon.Rows.Count == 0)
                {

                    // dtPremios has rows only when coupon articles were loaded before this call.
                    // Otherwise no narrowing happens and dtPremios stays empty, which later leads
                    // to the all-clients confirmation path.
                    if (dtPremios.Rows.Count > 0)
                    {
                        strIDPromo = "";
                        // Collects the promotion ids of the previously loaded coupon articles. The
                        // ids from dtPremiosCupon_O are appended to the same list in the next
                        // loop.
                        for (index = 0; index < (dtPremios.Rows.Count);index= index+1)
                        {
                            if (strIDPromo == "")
                            {  strIDPromo = dtPremios.Rows[index]["IdPromociones"].ToString(); }
                            else
                            {strIDPromo = strIDPromo + "," + dtPremios.Rows[index]["IdPromociones"].ToString();}
                        }

                       // sAux collects only the dtPremiosCupon_O ids, while strIDPromo holds both
                       // sets. For example, earlier coupon ids 12 and 15 with a dtPremiosCupon_O
                       // id of 30 give strIDPromo "12,15,30" and sAux "30".
                       sAux = "";
                        // Promotions listed in dtPremiosCupon_O go into two lists. The full list
                        // is used to filter the policy. sAux later lets these promotions through
                        // even when they are open to all clients.
                        for (index = 0; index < (dtPremiosCupon_O.Rows.Count);index= index+1)
                        {
                            if (sAux == "")
                                sAux = dtPremiosCupon_O.Rows[index]["IDPROMOCIONES"].ToString();
                            else
                                sAux = sAux + "," + dtPremiosCupon_O.Rows[index]["IDPROMOCIONES"].ToString();

                            if (strIDPromo == "")
                                strIDPromo = dtPremiosCupon_O.Rows[index]["IDPROMOCIONES"].ToString();
                            else
                                strIDPromo = strIDPromo + "," + dtPremiosCupon_O.Rows[index]["IDPROMOCIONES"].ToString();
                        }
                        // The new filter replaces the one set earlier on this view. It is
                        // therefore applied to the full policy copy, not to the set narrowed in
                        // the promotional-PVP step.
                        AuxPOLITICA.DefaultView.RowFilter = "idPromociones in(" +strIDPromo + ")";
                        // AuxPOLITICA now points at a new table of the matched rows. The client
                        // filter and the laboratory-coupon filter below each narrow that result
                        // further, in that order.
                        AuxPOLITICA = AuxPOLITICA.DefaultView.ToTable();

                        // Keeps the promotions restricted to specific clients. When sAux is not
                        // empty, it also keeps the promotions named in dtPremiosCupon_O, whatever
                        // their client flag.
                        if (sAux == "")
                            AuxPOLITICA.DefaultView.RowFilter = "TODOS_CLIENTES='N'";
                        else
                            AuxPOLITICA.DefaultView.RowFilter = "TODOS_CLIENTES='N' or IDPROMOCIONES IN(" + sAux + ")";

                        AuxPOLITICA = AuxPOLITICA.DefaultView.ToTable();

                        // From those, only promotions that require a laboratory coupon remain.
                        // These decide whether the client-specific path below is taken.
                        AuxPOLITICA.DefaultView.RowFilter = "REQUIERECUPLABORATORIO='S'";
                        AuxPOLITICA = AuxPOLITICA.DefaultView.ToTable();

                        // Reset so the list holds only the promotions that passed all three policy
                        // filters.
                        strIDPromo = "";
                        for (index = 0; index < (AuxPOLITICA.Rows.Count);index= index+1)
                        {
                            if (strIDPromo == "")
                            {strIDPromo = AuxPOLITICA.Rows[index]["idPromociones"].ToString(); }
                            else
                            {strIDPromo = strIDPromo + "," + AuxPOLITICA.Rows[index]["idPromociones"].ToString(); }
                        }

                        // When no promotion survives, dtPremios is emptied, so the all-clients
                        // branch runs instead of the client-specific one.
                        if (strIDPromo != "")
                        {
                            // For example, when only promotion 15 passed the filters, dtPremios
                            // keeps just the coupon articles of promotion 15 and drops those of
                            // promotion 12.
                            dtPremios.DefaultView.RowFilter = "idpromociones in(" +strIDPromo + ")";
                            dtPremios = dtPremios.DefaultView.ToTable();
                        }
                        else
                        { dtPremios.Rows.Clear(); }
                    }


                    // Called in both cases, whether or not the narrowing above ran. Its result
                    // replaces the coupon field, and its row count decides whether any of the
                    // coupon merging below happens.
                    dtArticulosCupon = artConfirmarCupon(dtPromocionesCupon);

                    // When no rows come back, dtArticulosCupon stays as artConfirmarCupon returned
                    // it, and none of the client-specific, all-clients or dtPremiosCupon_O
                    // handling runs.
                    if (dtArticulosCupon.Rows.Count > 0)
                    {

                        // Any surviving coupon prize means the sale is handled as client-specific.
                        // The confirmed coupon list is then replaced by those prizes.
                        if (dtPremios.Rows.Count > 0)
                        {
                            // esClienteEspecifico is a form field. It is set here and again by the
                            // percentage special-article expansion further down, and nothing in
                            // this method resets it to false.
                            esClienteEspecifico = true;
                            // The list that artConfirmarCupon returned is discarded in this path
                            // and replaced by the prizes that survived the laboratory-coupon
                            // filter.
                            dtArticulosCupon = dtPremios.Copy();
                            // At this point dtPremiosDescuentoParticipantes and dtArticulos are
                            // still empty new tables, and AuxPOLITICA holds the client-specific
                            // laboratory-coupon promotions found above.
                            promoMet.ConfirmarCuponClientesEspecificos(dtPremiosDescuentoParticipantes, dtArticulos, dtArticulosCupon, dtPremiosAux, dtPremiosCupon_O, AuxPOLITICA, dtCupon, dgDetalle);

                        }
                        else
                        {
                            // A fresh copy of the full policy table, kept apart from AuxPOLITICA,
                            // which still holds the narrowed policy.
                            AuxDtPV_PROMOCIONES = dsTablasPromociones.Tables["PV_PROMOCIONES"].Copy();
                            // dtArticulosCupon is passed by ref, so the call can replace the table
                            // itself, and the flag copy below reads whatever the call leaves
                            // there. dtPremios is always empty in this branch.
                            promoMet.ConfirmarCuponTodosClientes(ref dtArticulosCupon, dtPremiosAux, AuxPOLITICA, AuxDtPV_PROMOCIONES, true, dtCupon, dtPremios);
                            // Copies the confirmed TieneCupon flag back onto the original coupon
                            // rows, matching on promotion id plus prize code. Rows with no match
                            // keep their old flag.
                            for (index = 0; index < (dtCupon.Rows.Count);index= index+1)
                            {
                                for (j = 0; j < (dtArticulosCupon.Rows.Count);j= j+1)
                                {
                                    // Both keys are compared as strings. For example, a confirmed
                                    // row with promotion 15 and prize code A1 updates only the
                                    // dtCupon rows with 15 and A1. When several confirmed rows
                                    // match, the last one in the list sets the flag.
                                    if (dtArticulosCupon.Rows[j]["Idpromociones"].ToString() == dtCupon.Rows[index]["Idpromociones"].ToString() && dtArticulosCupon.Rows[j]["codigoPremio"].ToString() == dtCupon.Rows[index]["codigoPremio"].ToString())
                                    {
                                        dtCupon.Rows[index]["TieneCupon"] = dtArticulosCupon.Rows[j]["TieneCupon"].ToString();
                                    }
                                }
                            }

                            // With no previously loaded coupon articles, this block is skipped,
                            // and dtArticulosCupon keeps the list exactly as
                            // ConfirmarCuponTodosClientes left it.
                            if (dtCupon.Rows.Count > 0)
                            {
                                // Starts from an empty table with the confirmed-coupon schema, so
                                // the import below adds nothing when sAux is empty.
                                dtAuxiliar = dtArticulosCupon.Copy();
                                dtAuxiliar.Rows.Clear();
                                sAux = "";
                                // The list is rebuilt here because sAux was filled above only when
                                // earlier coupon articles existed. In the all-clients path it
                                // would otherwise still be empty.
                                for (index = 0; index < (dtPremiosCupon_O.Rows.Count);index= index+1)
                                {
                                    if (sAux == "")
                                        sAux = dtPremiosCupon_O.Rows[index]["IDPROMOCIONES"].ToString();
                                    else
                                        sAux = sAux + "," + dtPremiosCupon_O.Rows[index]["IDPROMOCIONES"].ToString();
                                }

                                if (sAux != "")
                                {
                                    // Takes the confirmed rows of the dtPremiosCupon_O promotions,
                                    // with every column of the confirmed list.
                                    dtArticulosCupon.DefaultView.RowFilter = "IDPROMOCIONES IN(" + sAux + ")";
                                    dtAuxiliar = dtArticulosCupon.DefaultView.ToTable().Copy();
                                    
                                } 

                                // The result becomes the original coupon rows with updated flags,
                                // plus the confirmed rows of the promotions named in
                                // dtPremiosCupon_O.
                                dtArticulosCupon = dtCupon.Copy();

                                // ImportRow appends copies in filter order, after all the dtCupon
                                // rows. It does not compare them with the rows that are already
                                // there.
                                if(dtAuxiliar.Rows.Count > 0)
                                {
                                    for (index = 0; index < (dtAuxiliar.Rows.Count);index= index+1)
                                        dtArticulosCupon.ImportRow(dtAuxiliar.Rows[index]);
                                }
                            }


                            // Each promotion listed in dtPremiosCupon_O then adds its own prize
                            // rows, all marked with TieneCupon "S", to the end of the coupon list.
                            if (dtPremiosCupon_O.Rows.Count > 0)
                            {
                                // A fresh full policy copy is needed here, because AuxPOLITICA was
                                // narrowed earlier and may not contain these promotions.
                                AuxPOLITICA = dsTablasPromociones.Tables["PV_PROMOCIONES"].Copy();
                                for (index = 0; index < (dtPremiosCupon_O.Rows.Count); index= index+1)
                                {
                                    // Numeric id filter. dtCupon is reused here to hold the policy
                                    // row of the current promotion, and Rows[0] assumes that row
                                    // exists.
                                    AuxPOLITICA.DefaultView.RowFilter = "idPromociones=" + dtPremiosCupon_O.Rows[index]["Idpromociones"].ToString();
                                    dtCupon = AuxPOLITICA.DefaultView.ToTable().Copy();
                                    // Rows with tipoArticulo "V" go through the special-article
                                    // table. Every other row uses the ordinary article lookup.
                                    if (dtPremiosCupon_O.Rows[index]["tipoArticulo"].ToString() == "V")
                                    {
                                        // dtPremios is reused to hold the special article's own
                                        // data. Rows[0] assumes that the code exists there.
                                        dtPremios = consultaPromociones.ObtenerPROMOCIONES_ARTICULOSPECIALES(dtPremiosCupon_O.Rows[index]["codigoArticulo"].ToString());
                                        // A special article measured in "%" expands to one coupon
                                        // row per detail article the promotion applies to. Any
                                        // other unit adds a single row for the special article
                                        // itself.
                                        if (dtPremios.Rows[0]["UMEDIDA"].ToString() == "%")
                                        {
                                            // dtPremios is reused again, this time for the detail
                                            // articles returned for this policy row and the
                                            // current grid. Each returned row supplies a "codigo"
                                            // and a "descripcion".
                                            dtPremios = promoMet.obtenerArticulosAplicarDescuento(dtCupon.Rows[0], dgDetalle);
                                            esClienteEspecifico = true;
                                            // For example, a promotion that applies to three
                                            // articles in the grid adds three rows. They share the
                                            // promotion id and name and differ in prize code and
                                            // name.
                                            for (j = 0; j < (dtPremios.Rows.Count);j= j+1)
                                            {
                                                fila = dtArticulosCupon.NewRow();
                                                fila["idPromociones"] = dtPremiosCupon_O.Rows[index]["Idpromociones"].ToString();
                                                fila["tipoPremio"] = dtPremiosCupon_O.Rows[index]["tipoArticulo"].ToString();
                                                fila["NombrePromocion"] = dtCupon.Rows[0]["NOMBRE_PROMOCION"].ToString();
                                                fila["CodigoPremio"] = dtPremios.Rows[j]["codigo"].ToString();
                                                fila["NombrePremio"] = dtPremios.Rows[j]["descripcion"].ToString();
                                                fila["TieneCupon"] = "S";
                                                dtArticulosCupon.Rows.Add(fila);
                                            }
                                        }
                                        else
                                        {
                                            fila = dtArticulosCupon.NewRow();
                                            fila["idPromociones"] = dtPremiosCupon_O.Rows[index]["Idpromociones"].ToString();
                                            fila["tipoPremio"] = dtPremiosCupon_O.Rows[index]["tipoArticulo"].ToString();
                                            fila["NombrePromocion"] = dtCupon.Rows[0]["NOMBRE_PROMOCION"].ToString();
                                            // In this non-percentage case, the prize code is the
                                            // special article's own code, and its name comes from
                                            // the special-article lookup above.
                                            fila["CodigoPremio"] = dtPremiosCupon_O.Rows[index]["codigoArticulo"].ToString();
                                            fila["NombrePremio"] = dtPremios.Rows[0]["descripcion"].ToString();
                                            fila["TieneCupon"] = "S";
                                            dtArticulosCupon.Rows.Add(fila);
                                        }
                                    }
                                    else
                                    {
                              
                                        // dtPremios is reused for the ordinary article data. Only
                                        // its first description is read, and only when a new row
                                        // is added.
                                        dtPremios = consultaPromociones.ObtenerPROMOCIONES_ARTICULOS(dtPremiosCupon_O.Rows[index]["codigoArticulo"].ToString());
                                        
                                        // Ordinary articles are added only when the same promotion
                                        // and prize code are not already listed, so a prize that
                                        // is already listed is not added a second time.
                                        bool existePremio = false;
                                        // Scans the whole coupon list, including rows imported
                                        // above, for the same promotion and article code. The
                                        // special-article branch above adds its rows without this
                                        // scan.
                                        for (Index1=0; Index1 < dtArticulosCupon.Rows.Count; Index1++)
                                        {
                                            if (dtArticulosCupon.Rows[Index1]["idPromociones"].ToString() == dtPremiosCupon_O.Rows[index]["Idpromociones"].ToString() && dtArticulosCupon.Rows[Index1]["CodigoPremio"].ToString() == dtPremiosCupon_O.Rows[index]["codigoArticulo"].ToString())
                                            {
                                                existePremio = true;
                                                break;
                                            }
                                        }
                                        if (!existePremio)
                                        {
                                            fila = dtArticulosCupon.NewRow();
                                            fila["idPromociones"] = dtPremiosCupon_O.Rows[index]["Idpromociones"].ToString();
                                            fila["tipoPremio"] = dtPremiosCupon_O.Rows[index]["tipoArticulo"].ToString();
                                            fila["NombrePromocion"] = dtCupon.Rows[0]["NOMBRE_PROMOCION"].ToString();
                                            fila["CodigoPremio"] = dtPremiosCupon_O.Rows[index]["codigoArticulo"].ToString();
                                            fila["NombrePremio"] = dtPremios.Rows[0]["descripcion"].ToString();
                                            fila["TieneCupon"] = "S";
                                            dtArticulosCupon.Rows.Add(fila);
                                        }
                                    }
                                }
                            }


                        }
                    }
                }
            }


            // Runs before the de-duplication and ranking below, on the full list of offered
            // promotions.
            promoMet.CambiarEstadoValorCupon(dtPremiosAux, dtArticulosCupon);
            // This filter affects only the dtArticulos copy made next. The DataView built below
            // ignores it and reads every row of the table.
            dtPremiosAux.DefaultView.RowFilter = "TIPOARTICULO='V'";
            // Holds the special-article table for the lookups by CODIGO in the application loop.
            // This replaces the policy copy that the variable held in the coupon section.
            AuxDtPV_PROMOCIONES = dsTablasPromociones.Tables["PV_PROMOCIONES_ARTICULOS_ESPECIALES"].Copy();
            dtArticulos = dtPremiosAux.DefaultView.ToTable();
            // totalDescuento is a form field. In this method it is reset here, changed inside the
            // loop, and finally replaced by the sum of the discount table.
            totalDescuento = 0;

            DataView view = new DataView(dtPremiosAux);
            bool distinct = true;
            // A distinct projection over these columns removes rows that repeat the same promotion
            // and prize data. Any column not listed here is dropped from dtPremiosAux from this
            // point on.
            string[] strArray1 = new string[] { "Idpromociones", "CODIGOARTICULO", "TIPOARTICULO", "TIPOMOV", "CANTIDAD", "VTOTAL", "REQUIERECUPON", "TIENECUPON", "ESACUMULABLE", "UMEDIDA", "LEYENDA", "NOMBREPROMOCION" };
            // For example, two rows of promotion 12 that agree on every listed column collapse
            // into one. Rows that differ only in an unlisted column also collapse, because that
            // column is not part of the projection.
            dtPremiosAux = view.ToTable(distinct, strArray1);
            dtPremiosAux.DefaultView.Sort = "idPromociones";
            // The sorted view becomes a new table, so the rows are ordered by id before the rank
            // column is added.
            dtPremiosAux = dtPremiosAux.DefaultView.ToTable();
            // The per-sale discount tables are emptied, so each run rebuilds them from scratch and
            // does not add to a previous run.
            dtDescuentosTabla.Rows.Clear();
            // Both tables are passed to promoMet.CasePromocionCont for each applied promotion.
            // After the loop, dtDescuentosTabla is summed and merged into the invoice promotions.
            dtDescuentosTabla2.Rows.Clear();
            string porcentajeDescuento = "";
            int cantidadVendidaOficinaAux = 0;
            // Set for each special-article row from the policy flag pro_es_promocional. The "P",
            // "C" and "L" cases branch on it, while "S" and "G" do not read it.
            bool esPromocionalPVP = false;

            dtPremiosAux.DefaultView.Sort = "idpromociones";
            dtPremiosAux = dtPremiosAux.DefaultView.ToTable().Copy();


            // A full policy copy used for lookups by promotion, both while ranking and in the
            // application loop. Each lookup replaces the filter on its view.
            dtAuxiliar = dsTablasPromociones.Tables["PV_PROMOCIONES"].Copy();
            dtAuxiliar2 = new DataTable();
            // A column added with only a name has the string type, which is why the ranks set
            // below compare as text.
            if (!dtPremiosAux.Columns.Contains("tipoPromocion"))
                dtPremiosAux.Columns.Add("tipoPromocion");

            // Reads the discount order of the price lists configured for this office, with the
            // lowest rpc_orden first. The office code has its quotes doubled before it is placed
            // in the query text.
            queryOficinasPermitidas = " select p.ppo_lista_precios,r.rpc_orden as ppo_orden_descuento from PV_PAR_PromocionesOrdenDescuentos_det as d with(nolock) " +
                                      " inner join PV_PAR_PromocionesOrdenDescuentos_cab as c with(nolock) " +
                                      " on d.poc_codigo_descuento=c.poc_codigo_descuento"+
                                      "  inner join PV_REL_PromocionesOrdenDescuentos as r with(nolock)"+
                                      " on c.poc_codigo_descuento=r.poc_codigo_descuento "+
                                      "  inner join PV_PAR_PromocionesOrdenDescuentos  as p with(nolock)"+
                                      " on p.ppo_lista_precios=r.ppo_lista_precios "+
                                      " where pod_estado='A' and pod_oficina='"+(strOficina ?? "").Replace("'", "''")+"' order by r.rpc_orden asc";
            // The office query renames rpc_orden to ppo_orden_descuento, so both queries return
            // the same two column names, and the ranking code reads either result in the same way.
            oficinasPermitidas = facturaPV.EjecutarConsulta(queryOficinasPermitidas);
            // When the office has no configuration, the global active order of price lists is used
            // instead.
            if(oficinasPermitidas== null || oficinasPermitidas.Rows.Count == 0)
            {
                // Only active global entries are read, ordered by ppo_orden_descuento, so the
                // first row of any filter on this table carries the lowest order for that list.
                queryOficinasPermitidas = "select ppo_lista_precios,ppo_orden_descuento from [dbo].[PV_PAR_PromocionesOrdenDescuentos](nolock) where ppo_estado='A' order by ppo_orden_descuento";
                oficinasPermitidas = facturaPV.EjecutarConsulta(queryOficinasPermitidas);
            }



            // A null or empty result from both queries sends every promotion to the fixed ranking
            // in the else branch.
            if (oficinasPermitidas != null && oficinasPermitidas.Rows.Count > 0)
            {
                for (index = 0; index < (dtPremiosAux.Rows.Count);index= index+1)
                {
                    // The id goes in unquoted, so this lookup expects a numeric idpromociones.
                    dtAuxiliar.DefaultView.RowFilter = "idpromociones=" + dtPremiosAux.Rows[index]["idpromociones"].ToString();
                    dtAuxiliar2 = dtAuxiliar.DefaultView.ToTable().Copy();
                    // A promotion that is missing from PV_PROMOCIONES gets no rank here and keeps
                    // an empty tipoPromocion.
                    if (dtAuxiliar2 != null && dtAuxiliar2.Rows.Count > 0)
                    {
                        // Non-promotional promotions get the order of their price list. The values
                        // "PRI" and "N" both use the order of the "PRI" list. A list that is not
                        // configured gets "9".
                        if (dtAuxiliar2.Rows[0]["pro_es_promocional"].ToString() == "" || dtAuxiliar2.Rows[0]["pro_es_promocional"].ToString() == "N")
                        {
                            if (dtAuxiliar2.Rows[0]["pro_lista_precio"].ToString() == "" || dtAuxiliar2.Rows[0]["pro_lista_precio"].ToString() == "PRI" || dtAuxiliar2.Rows[0]["pro_lista_precio"].ToString() == "N")
                            { //SI NO TIENE LISTA DE PRECIO ESPECIFICADA O ES PRINCIPAL

                                // For example, when the configured rows are PRI with order 1 and
                                // another list with order 3, a promotion whose pro_lista_precio is
                                // "N" gets the rank "1".
                                oficinasPermitidas.DefaultView.RowFilter = "ppo_lista_precios='PRI'";

                                // dtArticulos is reused to hold the matching order rows. Only the
                                // first row is read, and it is the lowest order, because of the
                                // ordering in the query.
                                dtArticulos = oficinasPermitidas.DefaultView.ToTable().Copy();
                                if (dtArticulos != null && dtArticulos.Rows.Count > 0)
                                    dtPremiosAux.Rows[index]["tipoPromocion"] = dtArticulos.Rows[0]["ppo_orden_descuento"].ToString();
                                else
                                    dtPremiosAux.Rows[index]["tipoPromocion"] = "9";

                            }
                            else
                            {
                                // The promotion's list code is trimmed before matching, so
                                // trailing spaces in pro_lista_precio still match the configured
                                // list code.
                                oficinasPermitidas.DefaultView.RowFilter = "ppo_lista_precios='" + dtAuxiliar2.Rows[0]["pro_lista_precio"].ToString().Trim() + "'";

                                dtArticulos = oficinasPermitidas.DefaultView.ToTable().Copy();
                                if (dtArticulos != null && dtArticulos.Rows.Count > 0)
                                {
                                    dtPremiosAux.Rows[index]["tipoPromocion"] = dtArticulos.Rows[0]["ppo_orden_descuento"].ToString();
                                }
                                else
                                    dtPremiosAux.Rows[index]["tipoPromocion"] = "9";
                            }
                        }
                        else
                        {
                            // Promotional-PVP promotions get "0", so they sort ahead of every
                            // price-list order.
                            dtPremiosAux.Rows[index]["tipoPromocion"] = "0";
                        }

                    }
                }
            }
            else
            {
                // With no order table at all, promotional promotions rank "0" and all others rank
                // "2".
                for (index = 0; index < (dtPremiosAux.Rows.Count);index= index+1)
                {
                    dtAuxiliar.DefaultView.RowFilter = "idpromociones=" + dtPremiosAux.Rows[index]["idpromociones"].ToString();
                    dtAuxiliar2 = dtAuxiliar.DefaultView.ToTable().Copy();
                    if (dtAuxiliar2 != null && dtAuxiliar2.Rows.Count > 0)
                    {
                        // For example, a promotion with flag "S" gets "0", and one with "" or "N"
                        // gets "2". The sort below puts every "0" before every "2".
                        if (dtAuxiliar2.Rows[0]["pro_es_promocional"].ToString() == "" || dtAuxiliar2.Rows[0]["pro_es_promocional"].ToString() == "N")
                            dtPremiosAux.Rows[index]["tipoPromocion"] = "2";
                        else
                            dtPremiosAux.Rows[index]["tipoPromocion"] = "0";

                    }
                }

            }


            // The rank column is text, so it sorts as a string, with the id as the tie-break. For
            // example, ranks "10" and "9" sort as "10" before "9". The column is then removed so
            // the schema matches the de-duplicated layout again.
            dtPremiosAux.DefaultView.Sort = "tipoPromocion,idpromociones";
            // For example, promotion 20 ranked "0" and promotions 12 and 15 ranked "1" come out as
            // 20, 12, 15. Equal ranks fall back to id order.
            dtPremiosAux = dtPremiosAux.DefaultView.ToTable().Copy();
            // The ranking column is dropped right after sorting. Nothing later in the method reads
            // it.
            if (dtPremiosAux.Columns.Contains("tipoPromocion"))
                dtPremiosAux.Columns.Remove("tipoPromocion");



            // Promotions are applied one by one in ranked order, each on the grid left by the
            // previous one.
            for (index = 0; index < (dtPremiosAux.Rows.Count);index= index+1)
            {

                // The list is appended to and is never reset in this method, so ids from earlier
                // runs stay in it.
                if (idPromocionesSinTarjeta == "")
                    idPromocionesSinTarjeta = dtPremiosAux.Rows[index]["IDPROMOCIONES"].ToString();
                else
                    idPromocionesSinTarjeta = idPromocionesSinTarjeta + "," + dtPremiosAux.Rows[index]["IDPROMOCIONES"].ToString();
                


                // Only promotions whose prize is a special article ("V") change the grid. Other
                // rows only add their id to the list above.
                if (dtPremiosAux.Rows[index]["TIPOARTICULO"].ToString() == "V")
                {
                    // A special-article code that is not in the table leaves dtArticuloEspecial
                    // empty, and the Rows[0] read below assumes a match.
                    AuxDtPV_PROMOCIONES.DefaultView.RowFilter = "CODIGO='" + dtPremiosAux.Rows[index]["CODIGOARTICULO"].ToString() + "'";
                    dtArticuloEspecial = AuxDtPV_PROMOCIONES.DefaultView.ToTable();

                    // dtAuxiliar still holds the full policy copy, so every ranked promotion can
                    // be found here, whatever filter the ranking left on its view.
                    dtAuxiliar.DefaultView.RowFilter = "IDPROMOCIONES=" + dtPremiosAux.Rows[index]["IDPROMOCIONES"].ToString();
                    dtAuxiliar2 = dtAuxiliar.DefaultView.ToTable().Copy();
                    // Rows[0] assumes the promotion still exists in PV_PROMOCIONES.
                    if (dtAuxiliar2.Rows[0]["pro_es_promocional"].ToString() == "S")
                        esPromocionalPVP = true;
                    else
                        esPromocionalPVP = false;

                    // Only percentage prizes are applied here, and they are the only thing that
                    // sets PromocionCompra.
                    if (dtArticuloEspecial.Rows[0]["UMEDIDA"].ToString().Equals("%"))
                    {
                        // The origin decides, in every case, what is sent to the distributor. For
                        // "F" it is a percentage. For any other origin it is the promotion amount
                        // from the cantidad column.
                        OrigenMedico = dtArticuloEspecial.Rows[0]["arte_tipo_articulo"].ToString();
                        // For origin "F", the percentage is derived from the promotion amount and
                        // the total value of the participating articles. A result of 100 or more
                        // is reset to 0, so no line is discounted at all.
                        if (OrigenMedico == "F")
                        {
                            // The total comes back from obtenerValorTotalArticulosDF and is turned
                            // into a double through its string form.
                            double precioTotalArticulos = double.Parse(obtenerValorTotalArticulosDF(dtPremiosAux.Rows[index]["IDPROMOCIONES"].ToString()).ToString());
                            // The promotion's cantidad is passed as the amount, and
                            // calcularPorcentajeDescuento returns the percentage as text. Later
                            // steps read that text with decimal.Parse.
                            porcentajeDescuento = calcularPorcentajeDescuento(precioTotalArticulos, double.Parse(dtPremiosAux.Rows[index]["cantidad"].ToString()));

                            if (decimal.Parse(porcentajeDescuento) >= 100)
                                porcentajeDescuento = "0";
                        }

                        // Marks that at least one percentage promotion ran, which skips the plain
                        // recalculation after the loop.
                        PromocionCompra = true;

                        // A fresh copy for each promotion, so its filter does not depend on
                        // earlier iterations. Only its first row is read.
                        dtPromocionestodoscupon = dsTablasPromociones.Tables["PV_PROMOCIONES"].Copy();
                        dtPromocionestodoscupon.DefaultView.RowFilter = "idPromociones=" + dtPremiosAux.Rows[index]["idPromociones"].ToString();
                        dtPromocionestodoscupon = dtPromocionestodoscupon.DefaultView.ToTable();
                        // The participant table is fetched again on every iteration, so rows added
                        // below do not carry over to the next promotion.
                        dtArticulosParticipantes = consultaPromociones.ObtenerPROMOCIONES_ARTICULOSPROMOCIONESTOPO();
                        // tipoArticuloParticipante is a form field. It selects the case below and
                        // is also passed on to the distributor. A null result skips every case,
                        // but the totals below still refresh.
                        tipoArticuloParticipante = promoMet.articulosParticipantes(dtPromocionestodoscupon.Rows[0]);
                        if ((tipoArticuloParticipante != null))
                        {
                            switch (tipoArticuloParticipante)
                            {
                                case "S":
                                    fila = dtArticulosParticipantes.NewRow();
                                    fila["Compania"] = "002";
                                    fila["idPromociones"] = dtPremiosAux.Rows[index]["idPromociones"].ToString();
                                    fila["CODIGO"] = "TODOS";
                                    dtArticulosParticipantes.Rows.Add(fila);
                                    // existeCupon must run before DtAuxCupon is read, because
                                    // dtRecalcular takes whatever that property holds after the
                                    // call for this row index.
                                    promoMet.existeCupon(dtPremiosAux, dtArticulosCupon, index);
                                    dtRecalcular = promoMet.DtAuxCupon;
                                    // DataSet.Copy gives the distributor its own copy of the
                                    // tables, so filters or changes it makes do not reach the
                                    // form's dsTablasPromociones. A new copy is made for every
                                    // applied promotion.
                                    clsDistrDesc.dsTablasPromociones = dsTablasPromociones.Copy();
                                    clsDistrDesc.cedulaCliente = cedulaCliente;
                                    // The quota table is handed over as the same object, and its
                                    // DefaultView filter is then set for this promotion just
                                    // below.
                                    clsDistrDesc.dtResultadoCupoPromociones = dtResultadoCupoPromociones;
                                    if ((OrigenMedico == "F"))
                                    {
                                        clsDistrDesc.LogicaNegocios = strUbicacionLogicaNegocios;
                                        clsDistrDesc.Conexion = objConexion;
                                        // The filter stays on the shared quota table after this
                                        // promotion. Each later promotion sets its own filter
                                        // before it reads the table.
                                        dtResultadoCupoPromociones.DefaultView.RowFilter = "idpromociones=" + dtPremiosAux.Rows[index]["idPromociones"].ToString();
                                        dtTablaAux = dtResultadoCupoPromociones.DefaultView.ToTable().Copy();
                                        if (dtTablaAux != null && dtTablaAux.Rows.Count > 0)
                                        {
                                            cantidadnueva = 0;
                                            porcentaje = 0;
                                            // PorcentajeNeto scales the percentage when it is
                                            // below 100. For example, a 20% discount with
                                            // PorcentajeNeto 50 becomes 10%. The scaled value also
                                            // overwrites porcentajeDescuento, and that scaled
                                            // value is what CasePromocionCont receives.
                                            cantidadnueva = decimal.Parse(porcentajeDescuento);
                                            porcentaje = decimal.Parse(dtTablaAux.Rows[0]["PorcentajeNeto"].ToString());
                                            if (porcentaje < 100)
                                            {
                                                cantidadnueva = (porcentaje * cantidadnueva) / 100;
                                                porcentajeDescuento = cantidadnueva.ToString();
                                            }
                                        }
                                        // For origin "F", porcentajeDescuento was computed above
                                        // in this iteration. For example, 20 with no quota row is
                                        // passed as 20, and 20 with PorcentajeNeto 50 is passed as
                                        // 10.
                                        clsDistrDesc.distDescuentosPromociones(ref dgDetalle, decimal.Parse(porcentajeDescuento), true, dtPremiosAux.Rows[index]["idPromociones"].ToString(), tipoArticuloParticipante, dtArticulosParticipantes, valorExtra, dtRecalcular, IVA1);

                                    }
                                    else
                                    {
                                        // The non-"F" path sets the same connection data, then
                                        // scales the promotion amount instead of the percentage.
                                        clsDistrDesc.LogicaNegocios = strUbicacionLogicaNegocios;
                                        clsDistrDesc.Conexion = objConexion;
                                        dtResultadoCupoPromociones.DefaultView.RowFilter = "idpromociones=" + dtPremiosAux.Rows[index]["idPromociones"].ToString();
                                        dtTablaAux = dtResultadoCupoPromociones.DefaultView.ToTable().Copy();
                                        if (dtTablaAux != null && dtTablaAux.Rows.Count > 0)
                                        {
                                            cantidadnueva = 0;
                                            porcentaje = 0;
                                            // For non-"F" origins the promotion amount is scaled
                                            // instead. For example, an amount of 5.00 with
                                            // PorcentajeNeto 80 becomes 4.00. A PorcentajeNeto of
                                            // 100 or more, or no quota row at all, leaves the
                                            // amount whole.
                                            cantidadnueva = decimal.Parse(dtPremiosAux.Rows[index]["cantidad"].ToString());
                                            porcentaje = decimal.Parse(dtTablaAux.Rows[0]["PorcentajeNeto"].ToString());
                                            if (porcentaje < 100)
                                            {
                                                cantidadnueva = (porcentaje * cantidadnueva) / 100;
                                            }
                                            else
                                                cantidadnueva = decimal.Parse(dtPremiosAux.Rows[index]["cantidad"].ToString());
                                        }
                                        else
                                            cantidadnueva = decimal.Parse(dtPremiosAux.Rows[index]["cantidad"].ToString());





                                        // The scaled amount is passed directly.
                                        // porcentajeDescuento is not touched in this path.
                                        clsDistrDesc.distDescuentosPromociones(ref dgDetalle, cantidadnueva, true, dtPremiosAux.Rows[index]["idPromociones"].ToString(), tipoArticuloParticipante, dtArticulosParticipantes, valorExtra, dtRecalcular, IVA1);

                                    }
                                    // The distributor's article-discount table from this run is
                                    // handed to promoMet just before CasePromocionCont, which also
                                    // receives the origin, the percentage text and the current row
                                    // index.
                                    promoMet.DtArticulosDescuentos = clsDistrDesc.dtArticulosDescuentos;
                                    // For origin "F", porcentajeDescuento holds the value after
                                    // any PorcentajeNeto scaling. For other origins it holds
                                    // whatever it was last set to.
                                    promoMet.CasePromocionCont(dtDescuentosTabla, dtDescuentosTabla2, dtPremiosAux, OrigenMedico, porcentajeDescuento, index);
                                    // Case "S" adds to totalDescuento, while the other cases
                                    // overwrite it with the latest value. The value is recomputed
                                    // after the loop in any case.
                                    totalDescuento = totalDescuento + clsDistrDesc.tDescProm;
                                    break;

                                // Case "P" lists the participating articles of this promotion from
                                // PV_PROMOCIONES_ARTICULOS.
                                case "P":
                                    dtParticipantesAux = dsTablasPromociones.Tables["PV_PROMOCIONES_ARTICULOS"].Copy();
                                    dtParticipantesAux.DefaultView.RowFilter = " idPromociones=" + dtPremiosAux.Rows[index]["idPromociones"].ToString();
                                    dtArticulosParticipantes = dtParticipantesAux.DefaultView.ToTable().Copy();
                                    promoMet.existeCupon(dtPremiosAux, dtArticulosCupon, index);
                                    dtRecalcular = promoMet.DtAuxCupon;
                                    // With coupons present, participants are limited to the
                                    // article codes whose coupon is confirmed ("S"). When none is
                                    // confirmed, the participant table is emptied.
                                    if (dtRecalcular != null && dtRecalcular.Rows.Count > 0)
                                    {
                                        // The coupon rows are replaced by the result of
                                        // obtenerArticulosCuponDFArticulos for this promotion, and
                                        // then only rows with TieneCupon "S" are kept.
                                        dtRecalcular = obtenerArticulosCuponDFArticulos(dtRecalcular, dgDetalle, dtArticulosParticipantes, dtPremiosAux.Rows[index]["idPromociones"].ToString());
                                        dtRecalcular.DefaultView.RowFilter = "TieneCupon='S'";
                                        dtRecalcular = dtRecalcular.DefaultView.ToTable();
                                        strIDPromo = "";
                                        for (j = 0; j < (dtRecalcular.Rows.Count); j = j + 1)
                                        {
                                            // Article codes are text, so each one is quoted. For
                                            // example, codes A1 and B2 give "Codigo
                                            // in('A1','B2')".
                                            if (strIDPromo == "")
                                                strIDPromo = "'" + dtRecalcular.Rows[j]["codigoPremio"].ToString() + "'";
                                            else
                                                strIDPromo = strIDPromo + ",'" + dtRecalcular.Rows[j]["codigoPremio"].ToString() + "'";
                                        }
                                        if (strIDPromo != "")
                                        {
                                            dtArticulosParticipantes.DefaultView.RowFilter = "Codigo in(" + strIDPromo + ")";
                                            dtArticulosParticipantes = dtArticulosParticipantes.DefaultView.ToTable();
                                        }
                                        else { dtArticulosParticipantes.Rows.Clear(); }
                                    }


                                    // The distributor gets the same dataset copy, client id and
                                    // quota table as in case "S".
                                    clsDistrDesc.dsTablasPromociones = dsTablasPromociones.Copy();
                                    clsDistrDesc.cedulaCliente = cedulaCliente;
                                    clsDistrDesc.dtResultadoCupoPromociones = dtResultadoCupoPromociones;
                                    if (esPromocionalPVP)
                                    {
                                        clsDistrDesc.LogicaNegocios = strUbicacionLogicaNegocios;
                                        clsDistrDesc.Conexion = objConexion;

                                        // A promotional-PVP promotion passes an amount of 0 and
                                        // the flag for all articles, so the distributor works out
                                        // the discount itself.
                                        clsDistrDesc.distDescuentosPromociones(ref dgDetalle, 0, true, dtPremiosAux.Rows[index]["idPromociones"].ToString(), tipoArticuloParticipante, dtArticulosParticipantes, valorExtra, dtRecalcular, IVA1, true);
                                        // es_promocionalPVP is a form field read back from the
                                        // distributor after the call. Only this promotional-PVP
                                        // path of case "P" copies it.
                                        es_promocionalPVP = clsDistrDesc.es_PromocionalPVP;


                                    }
                                    else
                                    {
                                        // porcentajeDescuento is recomputed only for origin "F".
                                        // Otherwise it keeps its value from an earlier "F"
                                        // promotion, or stays "" when there was none.
                                        if (OrigenMedico == "F")
                                        {

                                            clsDistrDesc.LogicaNegocios = strUbicacionLogicaNegocios;
                                            clsDistrDesc.Conexion = objConexion;

                                            dtResultadoCupoPromociones.DefaultView.RowFilter = "idpromociones=" + dtPremiosAux.Rows[index]["idPromociones"].ToString();
                                            dtTablaAux = dtResultadoCupoPromociones.DefaultView.ToTable().Copy();
                                            if (dtTablaAux != null && dtTablaAux.Rows.Count > 0)
                                            {
                                                cantidadnueva = 0;
                                                porcentaje = 0;
                                                cantidadnueva = decimal.Parse(porcentajeDescuento);
                                                porcentaje = decimal.Parse(dtTablaAux.Rows[0]["PorcentajeNeto"].ToString());
                                                // For example, porcentajeDescuento 15 with
                                                // PorcentajeNeto 80 becomes 12, and that scaled text
                                                // is both sent to the distributor and later given to
                                                // CasePromocionCont.
                                                if (porcentaje < 100)
                                                {
                                                    cantidadnueva = (porcentaje * cantidadnueva) / 100;
                                                    porcentajeDescuento = cantidadnueva.ToString();
                                                }
                                            }
                                            clsDistrDesc.distDescuentosPromociones(ref dgDetalle, decimal.Parse(porcentajeDescuento), true, dtPremiosAux.Rows[index]["idPromociones"].ToString(), tipoArticuloParticipante, dtArticulosParticipantes, valorExtra, dtRecalcular, IVA1);


                                        }
                                        else
                                        {

                                            clsDistrDesc.LogicaNegocios = strUbicacionLogicaNegocios;
                                            clsDistrDesc.Conexion = objConexion;

                                            dtResultadoCupoPromociones.DefaultView.RowFilter = "idpromociones=" + dtPremiosAux.Rows[index]["idPromociones"].ToString();
                                            dtTablaAux = dtResultadoCupoPromociones.DefaultView.ToTable().Copy();
                                            if (dtTablaAux != null && dtTablaAux.Rows.Count > 0)
                                            {
                                                cantidadnueva = 0;
                                                porcentaje = 0;
                                                cantidadnueva = decimal.Parse(dtPremiosAux.Rows[index]["cantidad"].ToString());
                                                // For example, a cantidad of 3.00 with
                                                // PorcentajeNeto 100 stays 3.00, and with
                                                // PorcentajeNeto 50 becomes 1.50.
                                                porcentaje = decimal.Parse(dtTablaAux.Rows[0]["PorcentajeNeto"].ToString());
                                                if (porcentaje < 100)
                                                {
                                                    cantidadnueva = (porcentaje * cantidadnueva) / 100;
                                                }
                                                else
                                                    cantidadnueva = decimal.Parse(dtPremiosAux.Rows[index]["cantidad"].ToString());
                                            }
                                            else
                                                cantidadnueva = decimal.Parse(dtPremiosAux.Rows[index]["cantidad"].ToString());



                                            clsDistrDesc.distDescuentosPromociones(ref dgDetalle, cantidadnueva, true, dtPremiosAux.Rows[index]["idPromociones"].ToString(), tipoArticuloParticipante, dtArticulosParticipantes, valorExtra, dtRecalcular, IVA1);





                                        }

                                    }
                                    // The distributor's tDescProm replaces totalDescuento, so only
                                    // the last applied promotion's value remains until the sum
                                    // after the loop.
                                    totalDescuento = clsDistrDesc.tDescProm;
                                    promoMet.DtArticulosDescuentos = clsDistrDesc.dtArticulosDescuentos;
                                    promoMet.CasePromocionCont(dtDescuentosTabla, dtDescuentosTabla2, dtPremiosAux, OrigenMedico, porcentajeDescuento, index);
                                    // The distributor exposes its promotional-document lines after
                                    // each call. A null table, or one with no rows, adds nothing.
                                    if (clsDistrDesc.dtPV_PromocionesDescuentoPromocional != null && clsDistrDesc.dtPV_PromocionesDescuentoPromocional.Rows.Count > 0)
                                    {
                                        // The schema from the "top 0" query is used as it is. This
                                        // column is added at the first document line of a call
                                        // when it is not already there.
                                        if (!dtPV_PromocionesDescuentoPromocional.Columns.Contains("porcentaje_Asume_lab"))
                                            dtPV_PromocionesDescuentoPromocional.Columns.Add("porcentaje_Asume_lab");
                                        // One form row is added for each distributor line. Rows
                                        // from several promotions build up in the same table
                                        // during this call.
                                        for (int i = 0; i < clsDistrDesc.dtPV_PromocionesDescuentoPromocional.Rows.Count; i++)
                                        {
                                            // int.Parse throws when porcentaje_asume_lab is empty
                                            // or not a whole number.
                                            cantidadVendidaOficinaAux = int.Parse(clsDistrDesc.dtPV_PromocionesDescuentoPromocional.Rows[i]["porcentaje_asume_lab"].ToString());
                                            fila = dtPV_PromocionesDescuentoPromocional.NewRow();
                                            // Copies each promotional-document line from the
                                            // distributor into the form's table, tagged with this
                                            // promotion id, office and user. The id in the loop
                                            // variable's name is unrelated to what it holds.
                                            fila["IDPROMOCIONES"] = dtPremiosAux.Rows[index]["idPromociones"].ToString();
                                            fila["pdp_sucursal"] = strSucursal;
                                            fila["pdp_oficina"] = strOficina;
                                            // The document type, serie, client id and audit fields
                                            // get fixed values here. Only the product, quantity,
                                            // prices, discount, POS value and asume figures come
                                            // from the distributor line.
                                            fila["pdp_tipo_documento"] = "F";
                                            fila["pdp_serie_factura"] = "";
                                            fila["pdp_codigo_producto"] = clsDistrDesc.dtPV_PromocionesDescuentoPromocional.Rows[i]["codigo_Producto"].ToString();
                                            fila["pdp_fecha_factura"] = "1900/01/01";
                                            fila["pdp_numero_id_cliente"] = "";
                                            fila["pdp_cantidad_vendida"] = clsDistrDesc.dtPV_PromocionesDescuentoPromocional.Rows[i]["cantidad"].ToString();
                                            fila["pdp_pvp"] = clsDistrDesc.dtPV_PromocionesDescuentoPromocional.Rows[i]["pvp"].ToString();
                                            fila["pdp_pvf"] = clsDistrDesc.dtPV_PromocionesDescuentoPromocional.Rows[i]["pvf"].ToString();
                                            fila["pdp_valor_descuento"] = clsDistrDesc.dtPV_PromocionesDescuentoPromocional.Rows[i]["valor_Descuento"].ToString();
                                            fila["pdp_porcentaje_descuento"] = clsDistrDesc.dtPV_PromocionesDescuentoPromocional.Rows[i]["porcentaje_descuento"].ToString();
                                            fila["pdp_valor_pos"] = clsDistrDesc.dtPV_PromocionesDescuentoPromocional.Rows[i]["valor_pos"].ToString();
                                            // pdp_valor_asume is always 0 for these rows. The
                                            // asume share is carried in pdp_asume_total and
                                            // porcentaje_Asume_lab.
                                            fila["pdp_valor_asume"] = 0;
                                            fila["pdp_asume_total"] = clsDistrDesc.dtPV_PromocionesDescuentoPromocional.Rows[i]["asume_Total"].ToString();
                                            fila["pdp_usuario_creacion"] = strUsuario;
                                            fila["pdp_fecha_creacion"] = "1900/01/01";
                                            fila["pdp_usuario_modifica"] = "";
                                            fila["pdp_fecha_modifica"] = "1900/01/01";
                                            // The whole number parsed from porcentaje_asume_lab is
                                            // stored in the column added above.
                                            fila["porcentaje_Asume_lab"] = cantidadVendidaOficinaAux;
                                            dtPV_PromocionesDescuentoPromocional.Rows.Add(fila);
                                        }
                                    }
                                    break;

                                // Case "C" puts the participants from PV_PROMOCIONES_CLASES into
                                // the form field dtClasesPArticipantes. Its coupon rows go through
                                // obtenerArticulosCuponDFClases, with no TieneCupon filter
                                // afterwards.
                                case "C":
                                    dtParticipantesAux = dsTablasPromociones.Tables["PV_PROMOCIONES_CLASES"].Copy();
                                    dtParticipantesAux.DefaultView.RowFilter = " idPromociones=" + dtPremiosAux.Rows[index]["idPromociones"].ToString();
                                    dtClasesPArticipantes = dtParticipantesAux.DefaultView.ToTable().Copy();
                                    promoMet.existeCupon(dtPremiosAux, dtArticulosCupon, index);
                                    dtRecalcular = promoMet.DtAuxCupon;
                                    if (dtRecalcular != null && dtRecalcular.Rows.Count > 0)
                                        dtRecalcular = obtenerArticulosCuponDFClases(dtRecalcular, dgDetalle, dtClasesPArticipantes, dtPremiosAux.Rows[index]["idPromociones"].ToString());
                                    clsDistrDesc.dsTablasPromociones = dsTablasPromociones.Copy();
                                    clsDistrDesc.cedulaCliente = cedulaCliente;
                                    clsDistrDesc.dtResultadoCupoPromociones = dtResultadoCupoPromociones;
                                    if (esPromocionalPVP)
                                    {
                                        clsDistrDesc.LogicaNegocios = strUbicacionLogicaNegocios;
                                        clsDistrDesc.Conexion = objConexion;


                                        // Unlike case "P", the promotional-PVP path here passes
                                        // the promotion's cantidad as the amount, together with
                                        // the flag for all articles.
                                        clsDistrDesc.distDescuentosPromociones(ref dgDetalle, decimal.Parse(dtPremiosAux.Rows[index]["cantidad"].ToString()), true, dtPremiosAux.Rows[index]["idPromociones"].ToString(), tipoArticuloParticipante, dtClasesPArticipantes, valorExtra, dtRecalcular, IVA1, true);

                                    }
                                    else
                                    {
                                        // Unlike the other branches, this origin "F" branch does
                                        // not set LogicaNegocios or Conexion, so it uses whatever
                                        // values are already set on clsDistrDesc.
                                        if (OrigenMedico == "F")
                                        {
                                            dtResultadoCupoPromociones.DefaultView.RowFilter = "idpromociones=" + dtPremiosAux.Rows[index]["idPromociones"].ToString();
                                            dtTablaAux = dtResultadoCupoPromociones.DefaultView.ToTable().Copy();
                                            if (dtTablaAux != null && dtTablaAux.Rows.Count > 0)
                                            {
                                                cantidadnueva = 0;
                                                porcentaje = 0;
                                                cantidadnueva = decimal.Parse(porcentajeDescuento);
                                                porcentaje = decimal.Parse(dtTablaAux.Rows[0]["PorcentajeNeto"].ToString());
                                                if (porcentaje < 100)
                                                {
                                                    cantidadnueva = (porcentaje * cantidadnueva) / 100;
                                                    porcentajeDescuento = cantidadnueva.ToString();
                                                }
                                            }
                                            // For example, porcentajeDescuento 20 with
                                            // PorcentajeNeto 50 is sent as 10. With no quota row,
                                            // it is sent unchanged.
                                            clsDistrDesc.distDescuentosPromociones(ref dgDetalle, decimal.Parse(porcentajeDescuento), true, dtPremiosAux.Rows[index]["idPromociones"].ToString(), tipoArticuloParticipante, dtClasesPArticipantes, valorExtra, dtRecalcular, IVA1);
                                        }
                                        else
                                        {
                                            clsDistrDesc.LogicaNegocios = strUbicacionLogicaNegocios;
                                            clsDistrDesc.Conexion = objConexion;

                                            dtResultadoCupoPromociones.DefaultView.RowFilter = "idpromociones=" + dtPremiosAux.Rows[index]["idPromociones"].ToString();
                                            dtTablaAux = dtResultadoCupoPromociones.DefaultView.ToTable().Copy();
                                            if (dtTablaAux != null && dtTablaAux.Rows.Count > 0)
                                            {
                                                cantidadnueva = 0;
                                                porcentaje = 0;
                                                cantidadnueva = decimal.Parse(dtPremiosAux.Rows[index]["cantidad"].ToString());
                                                porcentaje = decimal.Parse(dtTablaAux.Rows[0]["PorcentajeNeto"].ToString());
                                                if (porcentaje < 100)
                                                {
                                                    cantidadnueva = (porcentaje * cantidadnueva) / 100;
                                                }
                                                else
                                                    cantidadnueva = decimal.Parse(dtPremiosAux.Rows[index]["cantidad"].ToString());
                                            }
                                            else
                                                cantidadnueva = decimal.Parse(dtPremiosAux.Rows[index]["cantidad"].ToString());



                                            // The amount rules match case "P": it is scaled below
                                            // 100, and otherwise the cantidad is kept whole.
                                            clsDistrDesc.distDescuentosPromociones(ref dgDetalle, cantidadnueva, true, dtPremiosAux.Rows[index]["idPromociones"].ToString(), tipoArticuloParticipante, dtClasesPArticipantes, valorExtra, dtRecalcular, IVA1);

                                        }
                                    }

                                    totalDescuento = clsDistrDesc.tDescProm;
                                    promoMet.DtArticulosDescuentos = clsDistrDesc.dtArticulosDescuentos;
                                    promoMet.CasePromocionCont(dtDescuentosTabla, dtDescuentosTabla2, dtPremiosAux, OrigenMedico, porcentajeDescuento, index);
                                    // Promotional-document lines from the distributor are copied
                                    // in the same way as in case "P", each tagged with this
                                    // promotion id, office and user.
                                    if (clsDistrDesc.dtPV_PromocionesDescuentoPromocional != null && clsDistrDesc.dtPV_PromocionesDescuentoPromocional.Rows.Count > 0)
                                    {
                                        if (!dtPV_PromocionesDescuentoPromocional.Columns.Contains("porcentaje_Asume_lab"))
                                            dtPV_PromocionesDescuentoPromocional.Columns.Add("porcentaje_Asume_lab");
                                        for (int i = 0; i < clsDistrDesc.dtPV_PromocionesDescuentoPromocional.Rows.Count; i++)
                                        {

                                            cantidadVendidaOficinaAux = int.Parse(clsDistrDesc.dtPV_PromocionesDescuentoPromocional.Rows[i]["porcentaje_asume_lab"].ToString());
                                            fila = dtPV_PromocionesDescuentoPromocional.NewRow();
                                            fila["IDPROMOCIONES"] = dtPremiosAux.Rows[index]["idPromociones"].ToString();
                                            fila["pdp_sucursal"] = strSucursal;
                                            fila["pdp_oficina"] = strOficina;
                                            fila["pdp_tipo_documento"] = "F";
                                            fila["pdp_serie_factura"] = "";
                                            fila["pdp_codigo_producto"] = clsDistrDesc.dtPV_PromocionesDescuentoPromocional.Rows[i]["codigo_Producto"].ToString();
                                            fila["pdp_fecha_factura"] = "1900/01/01";
                                            fila["pdp_numero_id_cliente"] = "";
                                            fila["pdp_cantidad_vendida"] = clsDistrDesc.dtPV_PromocionesDescuentoPromocional.Rows[i]["cantidad"].ToString();
                                            fila["pdp_pvp"] = clsDistrDesc.dtPV_PromocionesDescuentoPromocional.Rows[i]["pvp"].ToString();
                                            fila["pdp_pvf"] = clsDistrDesc.dtPV_PromocionesDescuentoPromocional.Rows[i]["pvf"].ToString();
                                            fila["pdp_valor_descuento"] = clsDistrDesc.dtPV_PromocionesDescuentoPromocional.Rows[i]["valor_Descuento"].ToString();
                                            fila["pdp_porcentaje_descuento"] = clsDistrDesc.dtPV_PromocionesDescuentoPromocional.Rows[i]["porcentaje_descuento"].ToString();
                                            fila["pdp_valor_pos"] = clsDistrDesc.dtPV_PromocionesDescuentoPromocional.Rows[i]["valor_pos"].ToString();
                                            fila["pdp_valor_asume"] = 0;
                                            fila["pdp_asume_total"] = clsDistrDesc.dtPV_PromocionesDescuentoPromocional.Rows[i]["asume_Total"].ToString();
                                            fila["pdp_usuario_creacion"] = strUsuario;
                                            fila["pdp_fecha_creacion"] = "1900/01/01";
                                            fila["pdp_usuario_modifica"] = "";
                                            fila["pdp_fecha_modifica"] = "1900/01/01";
                                            fila["porcentaje_Asume_lab"] = cantidadVendidaOficinaAux;
                                            dtPV_PromocionesDescuentoPromocional.Rows.Add(fila);
                                        }
                                    }
                                    break;

                                // Case "L" uses PV_PROMOCIONES_LINEAS and
                                // obtenerArticulosCuponDFLineas. It otherwise follows the amount
                                // rules of case "C", including the cantidad passed in the
                                // promotional-PVP path.
                                case "L":
                                    dtParticipantesAux = dsTablasPromociones.Tables["PV_PROMOCIONES_LINEAS"].Copy();
                                    dtParticipantesAux.DefaultView.RowFilter = "idPromociones=" + dtPremiosAux.Rows[index]["idPromociones"].ToString();
                                    dtLineasParticipantes = dtParticipantesAux.DefaultView.ToTable().Copy();
                                    promoMet.existeCupon(dtPremiosAux, dtArticulosCupon, index);
                                    dtRecalcular = promoMet.DtAuxCupon;
                                    if (dtRecalcular != null && dtRecalcular.Rows.Count > 0)
                                        dtRecalcular = obtenerArticulosCuponDFLineas(dtRecalcular, dgDetalle, dtLineasParticipantes, dtPremiosAux.Rows[index]["idPromociones"].ToString());

                                    clsDistrDesc.dsTablasPromociones = dsTablasPromociones.Copy();
                                    clsDistrDesc.cedulaCliente = cedulaCliente;
                                    clsDistrDesc.dtResultadoCupoPromociones = dtResultadoCupoPromociones;
                                    if (esPromocionalPVP)
                                    {
                                        clsDistrDesc.LogicaNegocios = strUbicacionLogicaNegocios;
                                        clsDistrDesc.Conexion = objConexion;

                                        clsDistrDesc.distDescuentosPromociones(ref dgDetalle, decimal.Parse(dtPremiosAux.Rows[index]["cantidad"].ToString()), true, dtPremiosAux.Rows[index]["idPromociones"].ToString(), tipoArticuloParticipante, dtLineasParticipantes, valorExtra, dtRecalcular, IVA1, true);

                                    }
                                    else
                                    {
                                        if (OrigenMedico == "F")
                                        {
                                            clsDistrDesc.LogicaNegocios = strUbicacionLogicaNegocios;
                                            clsDistrDesc.Conexion = objConexion;
                                            dtResultadoCupoPromociones.DefaultView.RowFilter = "idpromociones=" + dtPremiosAux.Rows[index]["idPromociones"].ToString();
                                            dtTablaAux = dtResultadoCupoPromociones.DefaultView.ToTable().Copy();
                                            if (dtTablaAux != null && dtTablaAux.Rows.Count > 0)
                                            {
                                                cantidadnueva = 0;
                                                porcentaje = 0;
                                                cantidadnueva = decimal.Parse(porcentajeDescuento);
                                                porcentaje = decimal.Parse(dtTablaAux.Rows[0]["PorcentajeNeto"].ToString());
                                                if (porcentaje < 100)
                                                {
                                                    cantidadnueva = (porcentaje * cantidadnueva) / 100;
                                                    porcentajeDescuento = cantidadnueva.ToString();
                                                }
                                            }
                                            clsDistrDesc.distDescuentosPromociones(ref dgDetalle, decimal.Parse(porcentajeDescuento), true, dtPremiosAux.Rows[index]["idPromociones"].ToString(), tipoArticuloParticipante, dtLineasParticipantes, valorExtra, dtRecalcular, IVA1);

                                        }
                                        else
                                        {
                                            clsDistrDesc.LogicaNegocios = strUbicacionLogicaNegocios;
                                            clsDistrDesc.Conexion = objConexion;

                                            dtResultadoCupoPromociones.DefaultView.RowFilter = "idpromociones=" + dtPremiosAux.Rows[index]["idPromociones"].ToString();
                                            dtTablaAux = dtResultadoCupoPromociones.DefaultView.ToTable().Copy();
                                            if (dtTablaAux != null && dtTablaAux.Rows.Count > 0)
                                            {
                                                cantidadnueva = 0;
                                                porcentaje = 0;
                                                cantidadnueva = decimal.Parse(dtPremiosAux.Rows[index]["cantidad"].ToString());
                                                porcentaje = decimal.Parse(dtTablaAux.Rows[0]["PorcentajeNeto"].ToString());
                                                if (porcentaje < 100)
                                                {
                                                    cantidadnueva = (porcentaje * cantidadnueva) / 100;
                                                }
                                                else
                                                    cantidadnueva = decimal.Parse(dtPremiosAux.Rows[index]["cantidad"].ToString());
                                            }
                                            else
                                                cantidadnueva = decimal.Parse(dtPremiosAux.Rows[index]["cantidad"].ToString());



                                            clsDistrDesc.distDescuentosPromociones(ref dgDetalle, cantidadnueva, true, dtPremiosAux.Rows[index]["idPromociones"].ToString(), tipoArticuloParticipante, dtLineasParticipantes, valorExtra, dtRecalcular, IVA1);
                                        }
                                    }
                                    totalDescuento = clsDistrDesc.tDescProm;
                                    promoMet.DtArticulosDescuentos = clsDistrDesc.dtArticulosDescuentos;
                                    promoMet.CasePromocionCont(dtDescuentosTabla, dtDescuentosTabla2, dtPremiosAux, OrigenMedico, porcentajeDescuento, index);
                                    // The document lines are copied as in cases "P" and "C", so
                                    // all three cases add to the same form table.
                                    if (clsDistrDesc.dtPV_PromocionesDescuentoPromocional != null && clsDistrDesc.dtPV_PromocionesDescuentoPromocional.Rows.Count > 0)
                                    {
                                        if (!dtPV_PromocionesDescuentoPromocional.Columns.Contains("porcentaje_Asume_lab"))
                                            dtPV_PromocionesDescuentoPromocional.Columns.Add("porcentaje_Asume_lab");
                                        for (int i = 0; i < clsDistrDesc.dtPV_PromocionesDescuentoPromocional.Rows.Count; i++)
                                        {


                                            cantidadVendidaOficinaAux = int.Parse(clsDistrDesc.dtPV_PromocionesDescuentoPromocional.Rows[i]["porcentaje_asume_lab"].ToString());
                                            fila = dtPV_PromocionesDescuentoPromocional.NewRow();
                                            fila["IDPROMOCIONES"] = dtPremiosAux.Rows[index]["idPromociones"].ToString();
                                            fila["pdp_sucursal"] = strSucursal;
                                            fila["pdp_oficina"] = strOficina;
                                            fila["pdp_tipo_documento"] = "F";
                                            fila["pdp_serie_factura"] = "";
                                            fila["pdp_codigo_producto"] = clsDistrDesc.dtPV_PromocionesDescuentoPromocional.Rows[i]["codigo_Producto"].ToString();
                                            fila["pdp_fecha_factura"] = "1900/01/01";
                                            fila["pdp_numero_id_cliente"] = "";
                                            fila["pdp_cantidad_vendida"] = clsDistrDesc.dtPV_PromocionesDescuentoPromocional.Rows[i]["cantidad"].ToString();
                                            fila["pdp_pvp"] = clsDistrDesc.dtPV_PromocionesDescuentoPromocional.Rows[i]["pvp"].ToString();
                                            fila["pdp_pvf"] = clsDistrDesc.dtPV_PromocionesDescuentoPromocional.Rows[i]["pvf"].ToString();
                                            fila["pdp_valor_descuento"] = clsDistrDesc.dtPV_PromocionesDescuentoPromocional.Rows[i]["valor_Descuento"].ToString();
                                            fila["pdp_porcentaje_descuento"] = clsDistrDesc.dtPV_PromocionesDescuentoPromocional.Rows[i]["porcentaje_descuento"].ToString();
                                            fila["pdp_valor_pos"] = clsDistrDesc.dtPV_PromocionesDescuentoPromocional.Rows[i]["valor_pos"].ToString();
                                            fila["pdp_valor_asume"] = 0;
                                            fila["pdp_asume_total"] = clsDistrDesc.dtPV_PromocionesDescuentoPromocional.Rows[i]["asume_Total"].ToString();
                                            fila["pdp_usuario_creacion"] = strUsuario;
                                            fila["pdp_fecha_creacion"] = "1900/01/01";
                                            fila["pdp_usuario_modifica"] = "";
                                            fila["pdp_fecha_modifica"] = "1900/01/01";
                                            fila["porcentaje_Asume_lab"] = cantidadVendidaOficinaAux;
                                            dtPV_PromocionesDescuentoPromocional.Rows.Add(fila);
                                        }
                                    }
                                    break;

                                // Case "G" turns the segments configured for this promotion into
                                // the matching rows of TBL_NIVELES, and those rows become the
                                // participants.
                                case "G":
                                    dtNiveles = dsTablasPromociones.Tables["TBL_NIVELES"].Copy();
                                    dtParticipantesAux = dsTablasPromociones.Tables["PV_PROMOCIONES_SEGMENTOS"].Copy();
                                    dtParticipantesAux.DefaultView.RowFilter = " idPromociones=" + dtPremiosAux.Rows[index]["idPromociones"].ToString();
                                    dtSegmentosParticipantes = dtParticipantesAux.DefaultView.ToTable().Copy();
                                    // dtNivelesAux starts as an empty table with the TBL_NIVELES
                                    // schema, so ImportRow keeps every level column.
                                    dtNivelesAux = dtNiveles.Copy();
                                    dtNivelesAux.Rows.Clear();
                                    // HashSet.Add returns false for a code that is already
                                    // present. Each cod_nivel_segmento is therefore imported once,
                                    // even when several segments match the same level row.
                                    HashSet<string> codigosNivel = new HashSet<string>();
                                    // Recorrido por los Segmentos y Niveles de la cabecera
                                    for (Index1 = 0; Index1 < dtSegmentosParticipantes.Rows.Count; Index1++)
                                    {
                                        // The filter is built from the segment's depth and level.
                                        // For example, profundidad 2 and nivel 15 give
                                        // "cod_nivel2=15". The matching rows from all segments are
                                        // collected into one table.
                                        dtNiveles.DefaultView.RowFilter = "cod_nivel" +
                                                                          dtSegmentosParticipantes.Rows[Index1]["profundidad"]
                                                                                                  .ToString() + "=" +
                                                                          dtSegmentosParticipantes.Rows[Index1]["nivel"]
                                                                                                  .ToString();
                                        dtAux2 = dtNiveles.DefaultView.ToTable().Copy();
                                        for (j = 0; j < dtAux2.Rows.Count; j++)
                                            if (codigosNivel.Add(dtAux2.Rows[j]["cod_nivel_segmento"].ToString()))
                                                dtNivelesAux.ImportRow(dtAux2.Rows[j]);
                                    }


                                    // PV_PROMOCIONES_SEGMENTOS
                                    dtSegmentosParticipantes = dtNivelesAux.Copy();
                                    // The coupon rows are looked up after the level rows are
                                    // built, because obtenerArticulosCuponDFSegmentos receives
                                    // those levels as the participants.
                                    promoMet.existeCupon(dtPremiosAux, dtArticulosCupon, index);
                                    dtRecalcular = promoMet.DtAuxCupon;
                                    if (dtRecalcular != null && dtRecalcular.Rows.Count > 0)
                                        dtRecalcular = obtenerArticulosCuponDFSegmentos(dtRecalcular, dgDetalle, dtSegmentosParticipantes, dtPremiosAux.Rows[index]["idPromociones"].ToString());
                                    clsDistrDesc.dsTablasPromociones = dsTablasPromociones.Copy();
                                    clsDistrDesc.cedulaCliente = cedulaCliente;
                                    clsDistrDesc.dtResultadoCupoPromociones = dtResultadoCupoPromociones;
                                    // The segment case does not look at esPromocionalPVP. It
                                    // branches only on the article origin.
                                    if ((OrigenMedico == "F"))
                                    {
                                        clsDistrDesc.LogicaNegocios = strUbicacionLogicaNegocios;
                                        clsDistrDesc.Conexion = objConexion;
                                        dtResultadoCupoPromociones.DefaultView.RowFilter = "idpromociones=" + dtPremiosAux.Rows[index]["idPromociones"].ToString();
                                        dtTablaAux = dtResultadoCupoPromociones.DefaultView.ToTable().Copy();
                                        if (dtTablaAux != null && dtTablaAux.Rows.Count > 0)
                                        {
                                            cantidadnueva = 0;
                                            porcentaje = 0;
                                            cantidadnueva = decimal.Parse(porcentajeDescuento);
                                            porcentaje = decimal.Parse(dtTablaAux.Rows[0]["PorcentajeNeto"].ToString());
                                            if (porcentaje < 100)
                                            {
                                                cantidadnueva = (porcentaje * cantidadnueva) / 100;
                                                porcentajeDescuento = cantidadnueva.ToString();
                                            }
                                        }
                                        // The percentage rules are the same as in the other "F"
                                        // branches. For example, 30 with PorcentajeNeto 50 is sent
                                        // as 15.
                                        clsDistrDesc.distDescuentosPromociones(ref dgDetalle, decimal.Parse(porcentajeDescuento), true, dtPremiosAux.Rows[index]["idPromociones"].ToString(), tipoArticuloParticipante, dtSegmentosParticipantes, valorExtra, dtRecalcular, IVA1);

                                    }
                                    else
                                    {
                                        clsDistrDesc.LogicaNegocios = strUbicacionLogicaNegocios;
                                        clsDistrDesc.Conexion = objConexion;

                                        dtResultadoCupoPromociones.DefaultView.RowFilter = "idpromociones=" + dtPremiosAux.Rows[index]["idPromociones"].ToString();
                                        dtTablaAux = dtResultadoCupoPromociones.DefaultView.ToTable().Copy();
                                        if (dtTablaAux != null && dtTablaAux.Rows.Count > 0)
                                        {
                                            cantidadnueva = 0;
                                            porcentaje = 0;
                                            cantidadnueva = decimal.Parse(dtPremiosAux.Rows[index]["cantidad"].ToString());
                                            porcentaje = decimal.Parse(dtTablaAux.Rows[0]["PorcentajeNeto"].ToString());
                                            if (porcentaje < 100)
                                            {
                                                cantidadnueva = (porcentaje * cantidadnueva) / 100;
                                            }
                                            else
                                                cantidadnueva = decimal.Parse(dtPremiosAux.Rows[index]["cantidad"].ToString());
                                        }
                                        else
                                            cantidadnueva = decimal.Parse(dtPremiosAux.Rows[index]["cantidad"].ToString());



                                        clsDistrDesc.distDescuentosPromociones(ref dgDetalle, cantidadnueva, true, dtPremiosAux.Rows[index]["idPromociones"].ToString(), tipoArticuloParticipante, dtSegmentosParticipantes, valorExtra, dtRecalcular, IVA1);

                                    }
                                    // Case "G" does not copy promotional-document lines, so any
                                    // lines the distributor produced here are not added to the
                                    // form table.
                                    totalDescuento = clsDistrDesc.tDescProm;
                                    promoMet.DtArticulosDescuentos = clsDistrDesc.dtArticulosDescuentos;
                                    promoMet.CasePromocionCont(dtDescuentosTabla, dtDescuentosTabla2, dtPremiosAux, OrigenMedico, porcentajeDescuento, index);
                                    break;
                                // Any other participant type applies no discount. The totals below
                                // still refresh from the distributor's current state.
                                default:
                                    // No se hace nada
                                    break;
                            }
                        }
                        // Runs after every special-article row, even when the participant type
                        // matched no case, and refreshes the totals from the distributor's last
                        // state.
                        txtTotalFactura.Text = Math.Round(clsDistrDesc.ValorTotal + valorExtra, 2, MidpointRounding.AwayFromZero).ToString();
                        // EsCalravex is a form flag. When it is set, valorPorcentajeProformaDif is
                        // subtracted and the result is rounded to four decimals instead of two.
                        if ((EsCalravex))
                            txtTotalFactura.Text = Math.Round(Convert.ToDecimal(txtTotalFactura.Text) - valorPorcentajeProformaDif, 4).ToString();
                        // The cash field is first set to the full total. It is replaced further
                        // down, once the earlier payment rows are subtracted.
                        txtEfectivo.Text = txtTotalFactura.Text;
                        // valTotalAux keeps this total, and total is reset to it after the loop.
                        valTotalAux = clsDistrDesc.ValorTotal;
                        // The VAT is the taxed subtotal multiplied by the rate, where IVA1 is
                        // given in percent. For example, a base of 10.00 at 12 gives 1.20.
                        ValorIva = (clsDistrDesc.SubtotalIva * (IVA1 / 100));
                        // The taxed subtotal is kept unrounded here. Rounding happens only after
                        // base12 is added for the card figures.
                        ValorSubtotalIva = clsDistrDesc.SubtotalIva;
                        total = clsDistrDesc.ValorTotal;
                        ValorIva_tarjetas = ValorIva;
                        ValorSubtotalIva_tarjetas = ValorSubtotalIva;
                        // The card figures add the extra VAT and taxed base (base12) that sit
                        // outside the promotion calculation. The minimum card amount is the
                        // rounded taxed base plus its VAT.
                        ValorIva_tarjetas = Math.Round(ValorIva_tarjetas + valorExtraIva, 2, MidpointRounding.AwayFromZero);
                        ValorSubtotalIva_tarjetas = Math.Round(ValorSubtotalIva_tarjetas + base12, 2, MidpointRounding.AwayFromZero);
                        valorSubtotalNoIva_tarjetas = clsDistrDesc.SubtotalNoIva;
                        valorSubtotalNoIva_tarjetas = Math.Round(valorSubtotalNoIva_tarjetas + base0, 2, MidpointRounding.AwayFromZero);
                        // For example, a taxed base of 10.00 with a VAT of 1.20 gives a minimum
                        // card amount of 11.20.
                        valormontominimo_tarjeta = Math.Round(ValorSubtotalIva_tarjetas + ValorIva_tarjetas, 2, MidpointRounding.AwayFromZero);
                        lblbase12.Text = Math.Round(ValorSubtotalIva_tarjetas, 2, MidpointRounding.AwayFromZero).ToString();
                        lbliva.Text = Math.Round(ValorIva_tarjetas, 2, MidpointRounding.AwayFromZero).ToString();
                        lblminimotarjeta.Text = valormontominimo_tarjeta.ToString();
                        // Recomputed from total, which equals ValorTotal here, so the displayed
                        // value matches the one set above.
                        txtTotalFactura.Text = Math.Round(total + valorExtra, 2, MidpointRounding.AwayFromZero).ToString();
                        if ((EsCalravex))
                            txtTotalFactura.Text = Math.Round(Convert.ToDecimal(txtTotalFactura.Text) - valorPorcentajeProformaDif, 4).ToString();
                        // The untaxed base is taken as total minus the minimum card amount, so the
                        // three figures shown always add up to the invoice total. For example, a
                        // total of 11.50 with a minimum of 11.20 gives an untaxed base of 0.30.
                        valorSubtotalNoIva_tarjetas = Math.Round(Convert.ToDecimal(txtTotalFactura.Text) - Convert.ToDecimal(lblminimotarjeta.Text), 2, MidpointRounding.AwayFromZero);
                        lblbase0.Text = Math.Round(valorSubtotalNoIva_tarjetas, 2, MidpointRounding.AwayFromZero).ToString();


                        // Sums valor_pagado over every row in dtFormasPago. For example, rows of
                        // 5.00 and 3.00 against a total of 11.50 leave 3.50 in the cash field.
                        decimal auxTotalProforma = 0;
                        for (int k = 0; k < (dtFormasPago.Rows.Count); k = k + 1)
                            auxTotalProforma = auxTotalProforma + Convert.ToDecimal(dtFormasPago.Rows[k]["valor_pagado"].ToString());

                        // The cash figure is the total minus what earlier payment rows already
                        // cover.
                        txtEfectivo.Text = (Convert.ToDecimal(txtTotalFactura.Text) - auxTotalProforma).ToString();

                        // When rounding pushes the minimum card amount above the invoice total,
                        // the taxed base drops by one cent and the VAT is recomputed. This happens
                        // only once, so a gap larger than that can remain.
                        if (valormontominimo_tarjeta > Convert.ToDecimal(txtTotalFactura.Text))
                        {
                            // For example, a base of 10.00 with a VAT of 1.20 and a minimum of
                            // 11.20 against a total of 11.19 becomes a base of 9.99. The VAT is
                            // round(1.1988) = 1.20, so the minimum becomes 11.19 and base0 becomes
                            // 0.00.
                            ValorSubtotalIva_tarjetas -= Convert.ToDecimal(0.01);
                            ValorIva_tarjetas = Math.Round(ValorSubtotalIva_tarjetas * (IVA1 / 100), 2, MidpointRounding.AwayFromZero);

                            valormontominimo_tarjeta = Math.Round(ValorSubtotalIva_tarjetas + ValorIva_tarjetas, 2, MidpointRounding.AwayFromZero);
                            lblbase12.Text = Math.Round(ValorSubtotalIva_tarjetas, 2, MidpointRounding.AwayFromZero).ToString();
                            lbliva.Text = Math.Round(ValorIva_tarjetas, 2, MidpointRounding.AwayFromZero).ToString();
                            lblminimotarjeta.Text = valormontominimo_tarjeta.ToString();
                            // base0 is recomputed from the new minimum, so base12, VAT and base0
                            // still add up to the invoice total.
                            valorSubtotalNoIva_tarjetas = Math.Round(Convert.ToDecimal(txtTotalFactura.Text) - Convert.ToDecimal(lblminimotarjeta.Text), 2, MidpointRounding.AwayFromZero);
                            lblbase0.Text = Math.Round(valorSubtotalNoIva_tarjetas, 2, MidpointRounding.AwayFromZero).ToString();
                        }
                        else
                        {
                            // When the minimum is below the total and adding one cent to the base
                            // would not change the VAT, that cent moves from the untaxed base to
                            // the taxed base. This keeps the VAT unchanged while the figures still
                            // add up.
                            if (valormontominimo_tarjeta != 0 && valormontominimo_tarjeta < Convert.ToDecimal(txtTotalFactura.Text))
                            {
                                // A minimum card amount of 0 skips this adjustment entirely.
                                decimal valIvaAux = new decimal(0);
                                // For example, at 12 a base of 10.00 tested as 10.01 gives 1.2012,
                                // which rounds to 1.20, the same as the current VAT. The base
                                // becomes 10.01 and the minimum 11.21, and with a total of 11.50
                                // base0 becomes 0.29.
                                valIvaAux = Math.Round((ValorSubtotalIva_tarjetas + Convert.ToDecimal(0.01)) * (IVA1 / 100), 2, MidpointRounding.AwayFromZero);
                                if (valIvaAux == ValorIva_tarjetas)
                                {
                                    ValorSubtotalIva_tarjetas += Convert.ToDecimal(0.01);
                                    ValorIva_tarjetas = Math.Round(ValorSubtotalIva_tarjetas * (IVA1 / 100), 2, MidpointRounding.AwayFromZero);
                                    valormontominimo_tarjeta = Math.Round(ValorSubtotalIva_tarjetas + ValorIva_tarjetas, 2, MidpointRounding.AwayFromZero);
                                    lblbase12.Text = Math.Round(ValorSubtotalIva_tarjetas, 2, MidpointRounding.AwayFromZero).ToString();
                                    lbliva.Text = Math.Round(ValorIva_tarjetas, 2, MidpointRounding.AwayFromZero).ToString();
                                    lblminimotarjeta.Text = valormontominimo_tarjeta.ToString();
                                    valorSubtotalNoIva_tarjetas = Math.Round(Convert.ToDecimal(txtTotalFactura.Text) - Convert.ToDecimal(lblminimotarjeta.Text), 2, MidpointRounding.AwayFromZero);
                                    lblbase0.Text = Math.Round(valorSubtotalNoIva_tarjetas, 2, MidpointRounding.AwayFromZero).ToString();
                                }

                            }
                        }
                    }
                }
            }
            // total is reset to the last value taken from the distributor. When no special-article
            // row ran, this is valTotalAux from before the call.
            total = valTotalAux;
            // When no percentage promotion ran, the distributor still runs once, with no promotion
            // and no participants, so the invoice total is recalculated without promotional
            // discounts.
            if (!PromocionCompra)
            {
                clsDistrDesc.dsTablasPromociones = dsTablasPromociones.Copy();
                clsDistrDesc.cedulaCliente = cedulaCliente;
                clsDistrDesc.LogicaNegocios = strUbicacionLogicaNegocios;
                clsDistrDesc.Conexion = objConexion;
                // The call uses an empty promotion id, the participant type "Ninguno", an amount
                // of 0 and two new empty tables, while still passing valorExtra and IVA1.
                clsDistrDesc.distDescuentosPromociones(ref dgDetalle, 0, true, "", "Ninguno", new DataTable(), valorExtra, new DataTable(), IVA1);
                txtTotalFactura.Text = Math.Round(clsDistrDesc.ValorTotal + valorExtra, 2, MidpointRounding.AwayFromZero).ToString();
                if ((EsCalravex))
                    txtTotalFactura.Text = Math.Round(Convert.ToDecimal(txtTotalFactura.Text) - valorPorcentajeProformaDif, 4).ToString();
                // valTotalAux takes the recalculated total. total was assigned from the earlier
                // value just before this block.
                valTotalAux = clsDistrDesc.ValorTotal;
            }

            // Recomputed from the discount table, which replaces whatever the loop left in this
            // variable.
            totalDescuento = 0;
            // For example, discount lines with Cantidad 1.50 and 2.25 give a totalDescuento of
            // 3.75. Each value is read with decimal.Parse.
            for (index = 0; index < (dtDescuentosTabla.Rows.Count);index= index+1)
            {
                totalDescuento = totalDescuento + decimal.Parse(dtDescuentosTabla.Rows[index]["Cantidad"].ToString());
            }

            // Merges the per-sale discounts into dtPV_PROMOCIONES_FACTURAS, keyed by promotion id
            // plus product code. New pairs are imported. For an existing pair the quantity is
            // replaced, not added, and j still points at that pair after the break.
            for (index = 0; index < (dtDescuentosTabla.Rows.Count);index= index+1)
            {
                // Reset for each discount line, so every line starts as not found in the invoice
                // table.
                PromocionCompra = false;
                for (j = 0; j < (dtPV_PROMOCIONES_FACTURAS.Rows.Count);j= j+1)
                {
                    // Both keys are compared as strings, so the same promotion id and product code
                    // must match exactly as text.
                    if (dtPV_PROMOCIONES_FACTURAS.Rows[j]["IDPROMOCIONES"].ToString() == dtDescuentosTabla.Rows[index]["IDPROMOCIONES"].ToString() && dtPV_PROMOCIONES_FACTURAS.Rows[j]["CODIGOPRODUCTO"].ToString() == dtDescuentosTabla.Rows[index]["CODIGOPRODUCTO"].ToString())
                    {
                        PromocionCompra = true;
                        break;
                    }
                }
                if (!PromocionCompra)
                {
                    // ImportRow copies the discount line into the invoice promotions table. It
                    // keeps the line's values for every column the two tables share.
                    dtPV_PROMOCIONES_FACTURAS.ImportRow(dtDescuentosTabla.Rows[index]);
                }
                else
                {
                    // For example, an existing row with Cantidad 2.00 and a new line of 1.50 for
                    // the same pair ends with 1.50.
                    dtPV_PROMOCIONES_FACTURAS.Rows[j]["Cantidad"] = dtDescuentosTabla.Rows[index]["Cantidad"].ToString();
                }
            }

        }
    }
}
