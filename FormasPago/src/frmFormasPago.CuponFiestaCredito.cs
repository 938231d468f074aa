/*
 * Extends a promotion's prize table with the detail-grid articles that match the promotion's
 * segments, classes, lines or article codes. It also sums the grid value that counts toward a
 * promotion, loads a customer's credit figures from a SOAP credit service, and recomputes a
 * withholding voucher against the cash field. The four prize-table methods share one shape: they
 * set a temporary (idPromociones, CodigoPremio) key, test each grid row against a filtered
 * participants table, and clone the promotion's first existing row for each new article code. The
 * total and the credit loader read and write form state shared with the rest of the class, such as
 * dsTablasPromociones, dgDetalle, the credit text boxes, pcredito and objcredito.
 * calcularretencion keeps the aplicret flag between calls, so the voucher value comes off the cash
 * amount only once while retention stays checked.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Net.NetworkInformation;

using modControles;
using FormasPago.WSCreditoPV;

namespace FormasPago
{
    #region Clase Formas de Pago
    public partial class frmFormasPago : Form
    {
        #region Funciones Empleadas

        #region FUNCION OBTENER ARTICULOS CUPON DE FIESTA
            /// <summary>
            /// Funcion que sirve para obtener la lista de articulos que obtienen cupon de fiesta
            /// Por segmento
            /// </summary>
        DataTable obtenerArticulosCuponDFSegmentos(DataTable dtArtCuponDF, DataGridView dgDetalleDF, DataTable dtSegmentosParticipantesDF, string idPromocionesDF)
        {
            // Adds to dtArtCuponDF one row for each distinct grid article whose cod_nivel appears
            // in dtSegmentosParticipantesDF, filed under idPromocionesDF, and returns the same
            // table object that was passed in.
            int contadorDF;
            DataTable dtTemporalDF = new DataTable();

            DataRow rowDF;
            // The temporary composite key lets Rows.Find test whether the promotion already lists
            // an article. Setting it requires that dtArtCuponDF holds no two rows with the same
            // idPromociones and CodigoPremio, otherwise the assignment fails.
            dtArtCuponDF.PrimaryKey = new DataColumn[] { dtArtCuponDF.Columns["idPromociones"], dtArtCuponDF.Columns["CodigoPremio"] };
            object[] keyvaluesDF = new object[2];
            for (contadorDF = 0; contadorDF < dgDetalleDF.Rows.Count; contadorDF++)
            {
                // Only the segment code is filtered here, not the promotion, so every row of the
                // passed table counts as a participant of idPromocionesDF. The value goes in
                // unquoted, e.g. cod_nivel 1204 gives cod_nivel_segmento=1204. The filter stays
                // set on the passed table after the method returns.
                dtSegmentosParticipantesDF.DefaultView.RowFilter = "cod_nivel_segmento=" + dgDetalleDF.Rows[contadorDF].Cells["cod_nivel"].Value.ToString() + "";
                dtTemporalDF = dtSegmentosParticipantesDF.DefaultView.ToTable().Copy();
                // A grid row qualifies when the filtered copy has at least one row; the matching
                // rows themselves are not read.
                if (dtTemporalDF.Rows.Count > 0)
                {
                    keyvaluesDF = new object[2];
                    keyvaluesDF[0] = idPromocionesDF;
                    keyvaluesDF[1] = dgDetalleDF.Rows[contadorDF].Cells["codarticulo"].Value.ToString();
                    // Looks up the pair (promotion, article code). A row added earlier in this
                    // same loop is found here too, so an article that appears on several grid
                    // lines is added only once.
                    rowDF = dtArtCuponDF.Rows.Find(keyvaluesDF);
                    // no se agrega si no tiene cupon los articulos que ya se encuentran repetidos
                    if (rowDF == null)
                    {
                        // The promotion's existing rows supply the prize data for the new row, so
                        // at least one row for idPromocionesDF must already be in dtArtCuponDF,
                        // and Rows[0] of the filtered copy is the template. This filter remains on
                        // dtArtCuponDF.DefaultView when the method returns.
                        dtArtCuponDF.DefaultView.RowFilter = "idpromociones=" + idPromocionesDF + "";
                        DataTable dtDF = new DataTable();
                        dtDF = dtArtCuponDF.DefaultView.ToTable().Copy();
                        DataRow rdrDF = dtArtCuponDF.NewRow();
                        rdrDF["Idpromociones"] = idPromocionesDF;
                        rdrDF["tipoPremio"] = dtDF.Rows[0]["tipoPremio"].ToString();
                        rdrDF["NombrePromocion"] = dtDF.Rows[0]["NombrePromocion"].ToString();
                        // Only CodigoPremio varies per article. Every other field is copied from
                        // the template, so each added article inherits the first row's prize type,
                        // names, TieneCupon and arte_tipo_articulo.
                        rdrDF["CodigoPremio"] = dgDetalleDF.Rows[contadorDF].Cells["codarticulo"].Value.ToString();
                        rdrDF["NombrePremio"] = dtDF.Rows[0]["NombrePremio"].ToString();
                        rdrDF["TieneCupon"] = dtDF.Rows[0]["TieneCupon"].ToString();
                        rdrDF["arte_tipo_articulo"] = dtDF.Rows[0]["arte_tipo_articulo"].ToString();
                        // Example: promotion 7 starts with one row (7, X). Grid articles A, B, A
                        // that all match give rows (7, X), (7, A), (7, B).
                        dtArtCuponDF.Rows.Add(rdrDF);
                    }
                }
              
            }
            // Clears the key set at the start, leaving dtArtCuponDF with no primary key regardless
            // of what it had on entry.
            dtArtCuponDF.PrimaryKey = new DataColumn[] { };
            return dtArtCuponDF;
        }

        /// <summary>
        /// Funcion que sirve para obtener la lista de articulos que obtienen cupon de fiesta
        /// Por clase
        /// </summary>
        DataTable obtenerArticulosCuponDFClases(DataTable dtArtCuponDF, DataGridView dgDetalleDF, DataTable dtClasesParticipantesDF, string idPromocionesDF)
        {
            // Follows the same procedure as the segment variant, but a grid row qualifies when its
            // idclase matches a clase row of dtClasesParticipantesDF that also belongs to
            // idPromocionesDF.
            int contadorDF;
            DataTable dtTemporalDF = new DataTable();

            DataRow rowDF;
            dtArtCuponDF.PrimaryKey = new DataColumn[] { dtArtCuponDF.Columns["idPromociones"], dtArtCuponDF.Columns["CodigoPremio"] };
            object[] keyvaluesDF = new object[2];
            for (contadorDF = 0; contadorDF < dgDetalleDF.Rows.Count; contadorDF++)
            {
                // Both conditions are ANDed, e.g. idclase 30 and promotion 7 give clase=30 and
                // idPromociones=7. The filter remains on the passed table afterwards.
                dtClasesParticipantesDF.DefaultView.RowFilter = "clase=" + dgDetalleDF.Rows[contadorDF].Cells["idclase"].Value.ToString() +
                    " and idPromociones=" + idPromocionesDF;
                dtTemporalDF = dtClasesParticipantesDF.DefaultView.ToTable().Copy();
                if (dtTemporalDF.Rows.Count > 0)
                {
                    keyvaluesDF = new object[2];
                    keyvaluesDF[0] = idPromocionesDF;
                    keyvaluesDF[1] = dgDetalleDF.Rows[contadorDF].Cells["codarticulo"].Value.ToString();
                    // A hit means this article is already listed for the promotion, from the input
                    // or from an earlier grid row, so nothing is added.
                    rowDF = dtArtCuponDF.Rows.Find(keyvaluesDF);
                    // no se agrega si no tiene cupon los articulos que ya se encuentran repetidos
                    if (rowDF == null)
                    {
                        // Needs at least one existing row for the promotion to act as template;
                        // Rows[0] of this filtered copy supplies the prize fields.
                        dtArtCuponDF.DefaultView.RowFilter = "idpromociones=" + idPromocionesDF + "";
                        DataTable dtDF = new DataTable();
                        dtDF = dtArtCuponDF.DefaultView.ToTable().Copy();
                        DataRow rdrDF = dtArtCuponDF.NewRow();
                        rdrDF["Idpromociones"] = idPromocionesDF;
                        rdrDF["tipoPremio"] = dtDF.Rows[0]["tipoPremio"].ToString();
                        rdrDF["NombrePromocion"] = dtDF.Rows[0]["NombrePromocion"].ToString();
                        rdrDF["CodigoPremio"] = dgDetalleDF.Rows[contadorDF].Cells["codarticulo"].Value.ToString();
                        rdrDF["NombrePremio"] = dtDF.Rows[0]["NombrePremio"].ToString();
                        rdrDF["TieneCupon"] = dtDF.Rows[0]["TieneCupon"].ToString();
                        rdrDF["arte_tipo_articulo"] = dtDF.Rows[0]["arte_tipo_articulo"].ToString();
                        dtArtCuponDF.Rows.Add(rdrDF);
                    }
                }

            }
            // Removes the temporary key before handing the table back.
            dtArtCuponDF.PrimaryKey = new DataColumn[] { };
            return dtArtCuponDF;
        }

        
        /// <summary>
        /// Line variant: a grid row qualifies only when its idlinea and idclase match the linea and
        /// clase of the same row of dtLineasParticipantesDF for idPromocionesDF.
        /// </summary>
        DataTable obtenerArticulosCuponDFLineas(DataTable dtArtCuponDF, DataGridView dgDetalleDF, DataTable dtLineasParticipantesDF, string idPromocionesDF)
        {
            int contadorDF;
            DataTable dtTemporalDF = new DataTable();

            DataRow rowDF;
            dtArtCuponDF.PrimaryKey = new DataColumn[] { dtArtCuponDF.Columns["idPromociones"], dtArtCuponDF.Columns["CodigoPremio"] };
            object[] keyvaluesDF = new object[2];
            for (contadorDF = 0; contadorDF < dgDetalleDF.Rows.Count; contadorDF++)
            {
                // Example: idlinea 4, idclase 30 and promotion 7 build linea=4 and clase=30 and
                // idPromociones=7, so a matching line under a different class does not count.
                dtLineasParticipantesDF.DefaultView.RowFilter = "linea=" + dgDetalleDF.Rows[contadorDF].Cells["idlinea"].Value.ToString() +
                    " and clase=" + dgDetalleDF.Rows[contadorDF].Cells["idclase"].Value.ToString() +
                    " and idPromociones=" + idPromocionesDF;
                dtTemporalDF = dtLineasParticipantesDF.DefaultView.ToTable().Copy();
                if (dtTemporalDF.Rows.Count > 0)
                {
                    keyvaluesDF = new object[2];
                    keyvaluesDF[0] = idPromocionesDF;
                    keyvaluesDF[1] = dgDetalleDF.Rows[contadorDF].Cells["codarticulo"].Value.ToString();
                    // Deduplicates on promotion plus article code, as in the other variants.
                    rowDF = dtArtCuponDF.Rows.Find(keyvaluesDF);
                    // no se agrega si no tiene cupon los articulos que ya se encuentran repetidos
                    if (rowDF == null)
                    {
                        // The promotion's first existing row is the template, so the promotion
                        // must already have one row here. This view filter is left in place.
                        dtArtCuponDF.DefaultView.RowFilter = "idpromociones=" + idPromocionesDF + "";
                        DataTable dtDF = new DataTable();
                        dtDF = dtArtCuponDF.DefaultView.ToTable().Copy();
                        DataRow rdrDF = dtArtCuponDF.NewRow();
                        rdrDF["Idpromociones"] = idPromocionesDF;
                        rdrDF["tipoPremio"] = dtDF.Rows[0]["tipoPremio"].ToString();
                        rdrDF["NombrePromocion"] = dtDF.Rows[0]["NombrePromocion"].ToString();
                        rdrDF["CodigoPremio"] = dgDetalleDF.Rows[contadorDF].Cells["codarticulo"].Value.ToString();
                        rdrDF["NombrePremio"] = dtDF.Rows[0]["NombrePremio"].ToString();
                        rdrDF["TieneCupon"] = dtDF.Rows[0]["TieneCupon"].ToString();
                        rdrDF["arte_tipo_articulo"] = dtDF.Rows[0]["arte_tipo_articulo"].ToString();
                        dtArtCuponDF.Rows.Add(rdrDF);
                    }
                }

            }
            // Clears the temporary key before returning the same table.
            dtArtCuponDF.PrimaryKey = new DataColumn[] { };
            return dtArtCuponDF;
        }

        /// <summary>
        /// Article variant: the grid's codarticulo must appear in the codigo column of
        /// dtArticulosParticipantesDF for the promotion, and that same code becomes CodigoPremio of
        /// the added row.
        /// </summary>
        DataTable obtenerArticulosCuponDFArticulos(DataTable dtArtCuponDF, DataGridView dgDetalleDF, DataTable dtArticulosParticipantesDF, string idPromocionesDF)
        {
            int contadorDF;
            DataTable dtTemporalDF = new DataTable();

            DataRow rowDF;
            dtArtCuponDF.PrimaryKey = new DataColumn[] { dtArtCuponDF.Columns["idPromociones"], dtArtCuponDF.Columns["CodigoPremio"] };
            object[] keyvaluesDF = new object[2];
            for (contadorDF = 0; contadorDF < dgDetalleDF.Rows.Count; contadorDF++)
            {
                // Example: article 5501 and promotion 7 give codigo=5501 and idPromociones=7.
                // Codes are inserted unquoted.
                dtArticulosParticipantesDF.DefaultView.RowFilter = "codigo=" + dgDetalleDF.Rows[contadorDF].Cells["codarticulo"].Value.ToString() +
                    " and idPromociones=" + idPromocionesDF;
                dtTemporalDF = dtArticulosParticipantesDF.DefaultView.ToTable().Copy();
                if (dtTemporalDF.Rows.Count > 0)
                {
                    keyvaluesDF = new object[2];
                    keyvaluesDF[0] = idPromocionesDF;
                    keyvaluesDF[1] = dgDetalleDF.Rows[contadorDF].Cells["codarticulo"].Value.ToString();
                    // Skips articles already present for this promotion, including ones added on
                    // earlier iterations.
                    rowDF = dtArtCuponDF.Rows.Find(keyvaluesDF);
                    // no se agrega si no tiene cupon los articulos que ya se encuentran repetidos
                    if (rowDF == null)
                    {
                        // Copies the promotion's rows to read the template; Rows[0] must exist for
                        // the promotion.
                        dtArtCuponDF.DefaultView.RowFilter = "idpromociones=" + idPromocionesDF + "";
                        DataTable dtDF = new DataTable();
                        dtDF = dtArtCuponDF.DefaultView.ToTable().Copy();
                        DataRow rdrDF = dtArtCuponDF.NewRow();
                        rdrDF["Idpromociones"] = idPromocionesDF;
                        rdrDF["tipoPremio"] = dtDF.Rows[0]["tipoPremio"].ToString();
                        rdrDF["NombrePromocion"] = dtDF.Rows[0]["NombrePromocion"].ToString();
                        rdrDF["CodigoPremio"] = dgDetalleDF.Rows[contadorDF].Cells["codarticulo"].Value.ToString();
                        rdrDF["NombrePremio"] = dtDF.Rows[0]["NombrePremio"].ToString();
                        rdrDF["TieneCupon"] = dtDF.Rows[0]["TieneCupon"].ToString();
                        rdrDF["arte_tipo_articulo"] = dtDF.Rows[0]["arte_tipo_articulo"].ToString();
                        dtArtCuponDF.Rows.Add(rdrDF);
                    }
                }

            }
            // Clears the temporary key so the returned table carries no primary key.
            dtArtCuponDF.PrimaryKey = new DataColumn[] { };
            return dtArtCuponDF;
        }
        #endregion

            #region Funcion para Obtener el Total de todos los Articulos según su Promocion
            /// <summary>
            /// Obtiene el valor total de los articulos del detalle que participan en la promocion
            /// </summary>
            decimal obtenerValorTotalArticulosDF(String idPromociones)
            {
                // Sums the grid value that counts toward idPromociones according to the
                // promotion's TIPOREGISTROPRODUCTO. It returns 0 when dsTablasPromociones is null
                // or empty, when the promotion is not in PV_PROMOCIONES, or when the type is not
                // N, P, L, C or G.
                if (dsTablasPromociones != null && dsTablasPromociones.Tables.Count > 0)
                {
                    // Works on copies, so the filters set here leave the shared dataset's views
                    // untouched.
                    DataTable dt = dsTablasPromociones.Tables["PV_PROMOCIONES"].Copy();
                    dt.DefaultView.RowFilter = "idpromociones=" + idPromociones;
                    dt = dt.DefaultView.ToTable();
                    if (dt != null && dt.Rows.Count > 0)
                    {
                        // Only the first matching promotion row decides the type.
                        string tipoRegistro = dt.Rows[0]["TIPOREGISTROPRODUCTO"].ToString();
                        int I;
                        decimal valorTotal = 0;
                        DataRow row;
                        decimal descuentocabecera=0;
                        switch (tipoRegistro)
                        {
                            // N: no per-row matching is done; the form's total field is returned
                            // unchanged.
                            case "N":
                                return total;
                            // P: a grid row counts when its codarticulo is in the promotion's
                            // article list.
                            case "P":
                                valorTotal = 0;
                                DataTable dtProductos;
                                dtProductos = dsTablasPromociones.Tables["PV_PROMOCIONES_ARTICULOS"].Copy();
                                dtProductos.DefaultView.RowFilter = "idpromociones=" + idPromociones;
                                dtProductos = dtProductos.DefaultView.ToTable();
                                // Keying on CODIGO expects one row per code for this promotion; a
                                // repeated code makes the key assignment fail.
                                dtProductos.PrimaryKey = new DataColumn[] { dtProductos.Columns["CODIGO"] };
                                for (I = 0; I < dgDetalle.Rows.Count; I++)
                                {
                                    row = dtProductos.Rows.Find(dgDetalle.Rows[I].Cells["codarticulo"].Value.ToString());
                                    if (row != null)
                                    {
                                        // vdescCab is subtracted from every counted row, and a
                                        // null cell counts as 0. Both branches assign
                                        // descuentocabecera, so no value carries over from a
                                        // previous row.
                                        if (dgDetalle.Rows[I].Cells["vdescCab"].Value == null)
                                            descuentocabecera = 0;
                                        else
                                            descuentocabecera = decimal.Parse(dgDetalle.Rows[I].Cells["vdescCab"].Value.ToString());
                                        // Rows with iva "S" use vtotalI, others use vt. E.g. iva
                                        // S, vtotalI 11.20 and vdescCab 1.20 add 10.00, while iva
                                        // N, vt 5.00 and a null vdescCab add 5.00.
                                        if (dgDetalle.Rows[I].Cells["iva"].Value.ToString() == "S")
                                            valorTotal += decimal.Parse(dgDetalle.Rows[I].Cells["vtotalI"].Value.ToString())-descuentocabecera;
                                        else
                                            valorTotal += decimal.Parse(dgDetalle.Rows[I].Cells["vt"].Value.ToString())-descuentocabecera;
                                    }
                                }
                                return valorTotal;
                            // L: a row counts when its (idlinea, Idclase) pair matches a (Linea,
                            // Clase) row of the promotion.
                            case "L":
                                valorTotal = 0;
                                DataTable dtLineas;
                                dtLineas = dsTablasPromociones.Tables["PV_PROMOCIONES_LINEAS"].Copy();
                                dtLineas.DefaultView.RowFilter = "idpromociones=" + idPromociones;
                                dtLineas = dtLineas.DefaultView.ToTable().Copy();
                                // The composite key expects each line and class pair to appear
                                // once for this promotion.
                                dtLineas.PrimaryKey = new DataColumn[] { dtLineas.Columns["Linea"], dtLineas.Columns["Clase"] };
                                for (I = 0; I < dgDetalle.Rows.Count; I++)
                                {
                                    object[] keyValue = new object[2];
                                    keyValue[0] = dgDetalle.Rows[I].Cells["idlinea"].Value.ToString();
                                    keyValue[1] = dgDetalle.Rows[I].Cells["Idclase"].Value.ToString();
                                    // The key values are strings taken from the grid cells, in the
                                    // same order as the key columns.
                                    row = dtLineas.Rows.Find(keyValue);
                                    if (row != null)
                                    {
                                        if (dgDetalle.Rows[I].Cells["vdescCab"].Value == null)
                                            descuentocabecera = 0;
                                        else
                                            descuentocabecera = decimal.Parse(dgDetalle.Rows[I].Cells["vdescCab"].Value.ToString());
                                        if (dgDetalle.Rows[I].Cells["iva"].Value.ToString() == "S")
                                            valorTotal += decimal.Parse(dgDetalle.Rows[I].Cells["vtotalI"].Value.ToString()) - descuentocabecera;
                                        else
                                            valorTotal += decimal.Parse(dgDetalle.Rows[I].Cells["vt"].Value.ToString()) - descuentocabecera;
                                    }
                                }
                                return valorTotal;
                            // C: a row counts when its Idclase matches a Clase of the promotion,
                            // regardless of line.
                            case "C":
                                valorTotal = 0;
                                DataTable dtClases;
                                dtClases = dsTablasPromociones.Tables["PV_PROMOCIONES_CLASES"].Copy();
                                dtClases.DefaultView.RowFilter = "idpromociones=" + idPromociones;
                                dtClases = dtClases.DefaultView.ToTable().Copy();
                                // Keyed on class alone, so each class may appear only once for
                                // this promotion.
                                dtClases.PrimaryKey = new DataColumn[] { dtClases.Columns["Clase"] };
                                for (I = 0; I < dgDetalle.Rows.Count; I++)
                                {
                                    row = dtClases.Rows.Find(dgDetalle.Rows[I].Cells["Idclase"].Value.ToString());
                                    if (row != null)
                                    {
                                        if (dgDetalle.Rows[I].Cells["vdescCab"].Value == null)
                                            descuentocabecera = 0;
                                        else
                                            descuentocabecera = decimal.Parse(dgDetalle.Rows[I].Cells["vdescCab"].Value.ToString());
                                        if (dgDetalle.Rows[I].Cells["iva"].Value.ToString() == "S")
                                            valorTotal += decimal.Parse(dgDetalle.Rows[I].Cells["vtotalI"].Value.ToString()) - descuentocabecera;
                                        else
                                            valorTotal += decimal.Parse(dgDetalle.Rows[I].Cells["vt"].Value.ToString()) - descuentocabecera;
                                    }
                                }
                                return valorTotal;
                            // G: the promotion lists segment nodes at some depth, and each is
                            // expanded to the TBL_NIVELES leaf rows under it. A grid row counts
                            // when its cod_nivel is one of those leaves.
                            case "G":
                                DataTable nivelesTodos = dsTablasPromociones.Tables["TBL_NIVELES"].Copy();
                                DataTable nivelesPromocion = dsTablasPromociones.Tables["PV_PROMOCIONES_SEGMENTOS"].Copy();
                                nivelesPromocion.DefaultView.RowFilter = " idPromociones=" + idPromociones;
                                DataTable dtSegmentos = nivelesPromocion.DefaultView.ToTable().Copy();
                                DataTable dtSegmentosParticipantes = nivelesTodos.Copy();
                                dtSegmentosParticipantes.Rows.Clear();
                                System.Collections.Generic.HashSet<string> codigosNivel = new System.Collections.Generic.HashSet<string>();
                                DataTable dtTemporalSegmento;
                                for (int i = 0; i < dtSegmentos.Rows.Count; i++)
                                {
                                    // The depth picks the column. E.g. profundidad 2 with nivel 15
                                    // builds cod_nivel2=15, selecting every TBL_NIVELES row whose
                                    // level-2 code is 15.
                                    nivelesTodos.DefaultView.RowFilter = "cod_nivel" +dtSegmentos.Rows[i]["profundidad"].ToString() + "=" +
                                        dtSegmentos.Rows[i]["nivel"].ToString() ;
                                    dtTemporalSegmento = nivelesTodos.DefaultView.ToTable().Copy();
                                    for (int j = 0; j < dtTemporalSegmento.Rows.Count; j++)
                                    {
                                        // ImportRow keeps the schema of TBL_NIVELES, which
                                        // dtSegmentosParticipantes cloned before being emptied. A leaf
                                        // reached through two segments is imported once.
                                        if (codigosNivel.Add(dtTemporalSegmento.Rows[j]["cod_nivel_segmento"].ToString()))
                                            dtSegmentosParticipantes.ImportRow(dtTemporalSegmento.Rows[j]);
                                    }
                                }
                                // Works on a copy of the collected leaves, so the IDPROMOCIONES
                                // column added next does not alter dtSegmentosParticipantes.
                                dtSegmentos = dtSegmentosParticipantes.Copy();
                                if (!dtSegmentos.Columns.Contains("IDPROMOCIONES"))
                                    dtSegmentos.Columns.Add("IDPROMOCIONES");
                                // Stamps every leaf with the promotion id; the lookup below still
                                // matches on cod_nivel_segmento alone.
                                for (int i = 0; i < dtSegmentos.Rows.Count; i++)
                                {
                                    dtSegmentos.Rows[i]["IDPROMOCIONES"] = idPromociones;
                                }
                                valorTotal = 0;
                                // Each leaf is imported once, so the key is unique even when
                                // the promotion's segments overlap.
                                dtSegmentos.PrimaryKey = new DataColumn[] { dtSegmentos.Columns["cod_nivel_segmento"] };
                                for (I = 0; I < dgDetalle.Rows.Count; I++)
                                {
                                    // The grid's cod_nivel is compared as text against the leaf
                                    // key.
                                    row = dtSegmentos.Rows.Find(dgDetalle.Rows[I].Cells["cod_nivel"].Value.ToString());
                                    if (row != null)
                                    {
                                        if (dgDetalle.Rows[I].Cells["vdescCab"].Value == null)
                                            descuentocabecera = 0;
                                        else
                                            descuentocabecera = decimal.Parse(dgDetalle.Rows[I].Cells["vdescCab"].Value.ToString());
                                        if (dgDetalle.Rows[I].Cells["iva"].Value.ToString() == "S")
                                            valorTotal += decimal.Parse(dgDetalle.Rows[I].Cells["vtotalI"].Value.ToString())-descuentocabecera;
                                        else
                                            valorTotal += decimal.Parse(dgDetalle.Rows[I].Cells["vt"].Value.ToString())-descuentocabecera;
                                    }
                                }
                                return valorTotal;
                            // Unknown types leave the switch and reach the return 0 that follows
                            // it.
                            default:
                                break;
                        }
                    } return 0;
                }
                else return 0;
            } 
            #endregion

            #region Cargar informacion del cliente
        /// <summary>
        /// Loads the customer's credit figures from the credit web service into txtCupo, txtSaldo,
        /// txtUsado and txtSobregiro, but only after the host stored in the table of tables answers
        /// a ping. When the service reports no usable credit, the ping fails, or an exception
        /// occurs, it zeroes those four fields and disables pcredito.
        /// </summary>
        void cargarcredito(string tipo, String cedula)
                {
                    try
                    {
                        string estadoIP = "";  
                        Ping ping = new Ping();                        
                        // Row 0's tabladescripcion is taken as the host to check; a null or empty
                        // table only shows a message.
                        DataTable dtTablaTablas = consultasGenerales.ObtenerTablaTablas();
                        if (dtTablaTablas != null && dtTablaTablas.Rows.Count != 0)
                        {
                            string ipMatriz = dtTablaTablas.Rows[0]["tabladescripcion"].ToString();

                            if (!ipMatriz.Equals(""))
                            {
                                // Waits up to 2500 ms. The status is compared by its enum name, so
                                // any result other than Success, such as TimedOut, takes the
                                // no-connection branch. An exception from Send goes to the catch
                                // block.
                                PingReply pr = ping.Send(ipMatriz, 2500);
                                estadoIP = pr.Status.ToString();
                                if (estadoIP.Equals("Success"))
                                {
                                    if (sd_esPedido)
                                    {
                                        ServiceSoapClient wsTemp = new ServiceSoapClient();
                                        wsTemp.Endpoint.Address = new System.ServiceModel.EndpointAddress("http://" + sd_ipServidorF + "/WS_Credito/Service.asmx");
                                        objcredito = wsTemp.creditocliente(tipo, cedula);
                                    }
                                    else
                                    {
                                        objcredito = new ServiceSoapClient().creditocliente(tipo, cedula); 
                                    }

                                    // The reply is read by position: 6 to txtCupo, 7 to txtSaldo,
                                    // 8 to txtUsado, 9 to txtSobregiro. Index 13 must be "0" and
                                    // index 16 must be PENDIENTE. A null at 6 clears the fields
                                    // without any message.
                                    if (objcredito[6] != null)
                                    {
                                        // Any value other than "0" at index 13 is reported as an
                                        // inactive customer or one without an assigned limit.
                                        if (objcredito[13].ToString().Equals("0"))
                                        {
                                            // A null or non-PENDIENTE value at index 16 is
                                            // reported as overdue and blocks credit.
                                            if (objcredito[16] != null && objcredito[16].ToString().Equals("PENDIENTE"))
                                            {
                                                txtCupo.Texto = objcredito[6].ToString();
                                                txtSaldo.Texto = objcredito[7].ToString();
                                                txtUsado.Text = objcredito[8].ToString();
                                                txtSobregiro.Texto = objcredito[9].ToString();
                                                // Credit is usable when either the cupo or the
                                                // overdraft is nonzero, e.g. cupo 0 with sobregiro
                                                // 50 still enables pcredito. Convert.ToDecimal
                                                // follows the current culture, and non-numeric text
                                                // throws into the catch block.
                                                if (!Convert.ToDecimal(txtCupo.Texto).Equals(0m) ||
                                                    !Convert.ToDecimal(txtSobregiro.Texto).Equals(0m))
                                                {
                                                    // Rebuilds dtcupocliente as a one-row table holding
                                                    // the shown balance as cupo_disponible and the used
                                                    // amount as cupo_usado, replacing any earlier table
                                                    // in the field.
                                                    dtcupocliente = new DataTable("cupocliente");
                                                    dtcupocliente.Columns.Add("cupo_disponible");
                                                    dtcupocliente.Columns.Add("cupo_usado");
                                                    DataRow row = dtcupocliente.NewRow();
                                                    row["cupo_disponible"] = txtSaldo.Text;
                                                    row["cupo_usado"] = txtUsado.Text;
                                                    dtcupocliente.Rows.Add(row);
                                                    pcredito.Enabled = true;
                                                }
                                                else
                                                {
                                                    // With neither limit nor overdraft, only the active
                                                    // kind of account is cleared: corporate when
                                                    // esCorporativo, otherwise the agreement.
                                                    if (esCorporativo)
                                                    {
                                                        borrarCorporativo();
                                                        cboCorporativo.SelectedIndex = -1;
                                                    }
                                                    else
                                                    {
                                                        borrarConvenio();
                                                        cboConvenios.SelectedIndex = -1;
                                                    }
                                                    txtCupo.Texto = "0";
                                                    txtSaldo.Texto = "0";
                                                    txtUsado.Text = "0";
                                                    txtSobregiro.Texto = "0";
                                                    pcredito.Enabled = false;
                                                }
                                            }
                                            else
                                            {
                                                // The overdue branch clears both agreement and
                                                // corporate data and deselects both combo boxes,
                                                // unlike the zero-limit branch above.
                                                MessageBox.Show("El Cliente tiene Cartera Vencida\nPor favor comuníquese con crédito.", "Alerta");
                                                borrarConvenio();
                                                borrarCorporativo();
                                                txtCupo.Texto = "0";
                                                txtSaldo.Texto = "0";
                                                txtUsado.Text = "0";
                                                txtSobregiro.Texto = "0";
                                                pcredito.Enabled = false;
                                                cboConvenios.SelectedIndex = -1;
                                                cboCorporativo.SelectedIndex = -1;
                                            }
                                        }
                                        else
                                        {
                                            MessageBox.Show("El cliente se Encuentra Inactivo o No tiene cupo asignado.", "Alerta");
                                            borrarConvenio();
                                            borrarCorporativo();
                                            txtCupo.Texto = "0";
                                            txtSaldo.Texto = "0";
                                            txtUsado.Text = "0";
                                            txtSobregiro.Texto = "0";
                                            pcredito.Enabled = false;
                                            cboConvenios.SelectedIndex = -1;
                                            cboCorporativo.SelectedIndex = -1;
                                        }                                       
                                    }
                                    else
                                    {
                                        // A null cupo at index 6 resets the same state silently
                                        // and leaves the combo selections as they are.
                                        borrarConvenio();
                                        borrarCorporativo();
                                        txtCupo.Texto = "0";
                                        txtSaldo.Texto = "0";
                                        txtUsado.Text = "0";
                                        txtSobregiro.Texto = "0";
                                        pcredito.Enabled = false;
                                    }
                                }
                                else
                                {
                                    // With no ping reply, the corporate or agreement panel is also
                                    // disabled, whichever esCorporativo or esConvenio marks.
                                    borrarConvenio();
                                    borrarCorporativo();
                                    txtCupo.Texto = "0";
                                    txtSaldo.Texto = "0";
                                    txtUsado.Text = "0";
                                    txtSobregiro.Texto = "0";
                                    pcredito.Enabled = false;
                                    if (esCorporativo)
                                        pCorporativo.Enabled = false;
                                    else if (esConvenio)
                                        pConvenio.Enabled = false;
                                    MessageBox.Show("No existe conección a la Matriz\nComuniquese con Redes");
                                }
                            }
                            else
                                MessageBox.Show("Error la Ip se Encuentra Vacia en la Base de Datos\nComuníquese con Soporte Técnico " + dtBaseConsFinal.Rows[0]["bcf_extensiones"].ToString(), "Alerta");
                        }
                        else
                            MessageBox.Show("Error al Sacar la Ip de la Matriz de la Base de Datos\nComuníquese con Soporte Técnico " + dtBaseConsFinal.Rows[0]["bcf_extensiones"].ToString(), "Alerta");
                        
                        // Applies after every non-exception path: if txtCupo holds no text, credit
                        // stays disabled whichever branch ran.
                        if (txtCupo.Text.Trim().Equals(""))
                            pcredito.Enabled = false;
                    }
                    catch (Exception ex)
                    {
                        // Any exception, from the table query, ping, service call or number
                        // conversion, resets the same state as the refusal paths and shows its
                        // message.
                        borrarConvenio();
                        borrarCorporativo();
                        txtCupo.Texto = "0";
                        txtSaldo.Texto = "0";
                        txtUsado.Text = "0";
                        txtSobregiro.Texto = "0";
                        pcredito.Enabled = false ; 
                        cboConvenios.SelectedIndex = -1;
                        cboCorporativo.SelectedIndex = -1;
                        MessageBox.Show("Conexión Credito: " + ex.Message, "ERROR.....!!!", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
            #endregion

            #region Calcula y muestra valor de retención
            /// <summary>
            /// This recomputes the withholding voucher. When afectaEfectivo is true, it takes the voucher
            /// value off the cash amount once.
            /// </summary>
            private void calcularretencion(bool afectaEfectivo)
                {
                    // The voucher value and type are reset on every call, so with retention
                    // unchecked the field shows 0 and the first type is selected.
                    txtValorRet.Text = "0";
                    cboTipoRet.SelectedIndex = 0;
                    // The voucher is computed only while no payment forms have been added to
                    // dgFormasPago.
                    if (chbRetencion.Checked && dgFormasPago.Rows.Count == 0)
                    {
                        decimal valorret = 0;
                        CalcularComprobanteRetencion();
                        // valorret is read from txtValorRet after CalcularComprobanteRetencion, so
                        // it holds whatever that call left there, or the 0 set above.
                        valorret = Convert.ToDecimal(txtValorRet.Text);
                        // aplicret guards the cash deduction. E.g. efectivo 100.00 and voucher
                        // 2.35 give 97.65 on the first call, and later calls leave 97.65 while
                        // aplicret stays true.
                        if (!aplicret)
                        {
                            if (afectaEfectivo) txtEfectivo.Text = Math.Round(Convert.ToDecimal(txtEfectivo.Text) -
                                valorret, 2).ToString();
                            // The flag is set even when afectaEfectivo is false, so a later call
                            // with true will not deduct.
                            aplicret = true;
                        }
                    }
                    // Ties the flag to the checkbox: unchecking clears it, so checking again
                    // deducts once more. With payment rows present and the box checked, it becomes
                    // true without any deduction.
                    aplicret = chbRetencion.Checked;
                }
                #endregion 
         #endregion
        
    }
    #endregion
}
