/*
 * Builds the list of promotion prize rows for the sale shown in dgDetalle, and works out the part
 * of the sale that counts toward a promotion. artConfirmarCupon drives the main path: it asks
 * PromocionesMethodos for the invoice codes, then the applicable promotion ids, then the
 * participant articles, and only then handles each promotion according to its TIPOREGISTROPRODUCTO
 * value, appending rows to the dtArticulosCupon field. The segment, class, line and article
 * helpers add grid articles that match a participant rule by copying an existing row of the same
 * promotion. The totals and the discount methods read the form's dsTablasPromociones, txttotal,
 * dtFormasPago and valdescuento state.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using FormasPago.Clases;
namespace FormasPago
{
    public partial class frmClienteEfectivo : Form
    {
        /// <summary>
        /// Se obtienen los articulos con cupones, teniendo en cuenta si hay segmentos para esta promocion
        /// </summary>
        private DataTable obtenerArticulosCuponDFSegmentos(DataTable dtArtCuponDF, DataGridView dgDetalleDF, DataTable dtSegmentosParticipantesDF,
                    String idPromocionesDF)
        {
            // Adds to dtArtCuponDF one row for each distinct article code in the grid whose
            // cod_nivel is listed as a participating segment of idPromocionesDF, and returns that
            // same table instance. dtArtCupon is only a second reference to it, so the key set
            // through one name and the rows added through the other act on one table. The table
            // must already hold at least one row for the promotion, because new rows copy their
            // descriptive fields from the first such row.
            int i;
            DataTable dtSegmentoAux = new DataTable();
            DataTable dtArtCupon = dtArtCuponDF;
                        DataTable dtArtAux;//Tabla auxiliar con los artículos con cupones que se identificaron en la promoción,campos: idpromociones,codigoarticulo,tipoarticulo,descripcion,tiene cupon
            DataRow drBuscarFilExiste, drFilArticulos;
            Object[] PKArtCupon = new Object[ 2 ];
            DataColumn[ ] columnsPKArtCupon = new DataColumn[ 2 ];

            // The composite key (idPromociones, CodigoPremio) lets Rows.Find detect an article
            // that is already present. Assigning it throws if the table already holds duplicate or
            // null pairs in those columns.
            columnsPKArtCupon[ 0 ] = dtArtCuponDF.Columns[ "idPromociones" ];
            columnsPKArtCupon[ 1 ] = dtArtCuponDF.Columns[ "CodigoPremio" ];
                        dtArtCupon.PrimaryKey = columnsPKArtCupon;
            PKArtCupon = new Object[ 2 ];

            for (i = 0; i < dgDetalleDF.Rows.Count; i++)
            {
                                // The filter is rebuilt for every grid row, with the values pasted
                                // in unquoted. A cod_nivel of 12 and promotion 5 give
                                // cod_nivel_segmento=12 and idPromociones=5. The last filter stays
                                // on the caller's DefaultView after the method returns.
                                dtSegmentosParticipantesDF.DefaultView.RowFilter = "cod_nivel_segmento=" + dgDetalleDF.Rows[ i ].Cells[ "cod_nivel" ].Value.ToString( ) +
                                    " and idPromociones=" + idPromocionesDF;
                // ToTable materialises only the filtered rows, so Rows.Count shows whether this
                // grid row belongs to a participating segment.
                dtSegmentoAux = dtSegmentosParticipantesDF.DefaultView.ToTable( ).Copy( );
                                  if (dtSegmentoAux.Rows.Count > 0)
                                {               
                      PKArtCupon = new Object[ 2 ];
                      PKArtCupon[ 0 ] = idPromocionesDF;
                      PKArtCupon[ 1 ] = dgDetalleDF.Rows[ i ].Cells[ "codarticulo" ].Value.ToString( );
                      // The key stays in place while rows are added. A second grid line with the
                      // same article code therefore finds the row added for the first and is
                      // skipped: two lines of article 1001 in a participating segment yield one
                      // row.
                      drBuscarFilExiste = dtArtCupon.Rows.Find( PKArtCupon );
                                         if (drBuscarFilExiste == null)
                                         {
                         // Filtering by promotion selects the template row. Rows[0] below is the
                         // first row of this promotion in view order, and an empty result makes
                         // that index throw.
                         dtArtCuponDF.DefaultView.RowFilter = "idpromociones=" + idPromocionesDF;
                         dtArtAux = dtArtCuponDF.DefaultView.ToTable( ).Copy( );
                         // Rows.Add enforces the key, which Find has just shown to be free for
                         // this pair.
                         drFilArticulos = dtArtCupon.NewRow( );
                        drFilArticulos[ "Idpromociones" ] = idPromocionesDF;
                        drFilArticulos[ "tipoPremio" ] = dtArtAux.Rows[ 0 ][ "tipoPremio" ].ToString( );
                        drFilArticulos[ "NombrePromocion" ] = dtArtAux.Rows[ 0 ][ "NombrePromocion" ].ToString( );
                        // Only the prize code comes from the grid. Every other field repeats the
                        // template, so the new row shares the promotion's prize type, names,
                        // coupon flag and article type.
                        drFilArticulos[ "CodigoPremio" ] = dgDetalleDF.Rows[ i ].Cells[ "codarticulo" ].Value.ToString( );
                        drFilArticulos[ "NombrePremio" ] = dtArtAux.Rows[ 0 ][ "NombrePremio" ].ToString( );
                        drFilArticulos[ "TieneCupon" ] = dtArtAux.Rows[ 0 ][ "TieneCupon" ].ToString( );
                        drFilArticulos[ "arte_tipo_articulo" ] = dtArtAux.Rows[ 0 ][ "arte_tipo_articulo" ].ToString( );
                        dtArtCuponDF.Rows.Add( drFilArticulos );
                                              }
                }
            }
                        // Dropping the key also drops its unique constraint, so later code can add
                        // rows with repeated (idPromociones, CodigoPremio) pairs without a
                        // constraint exception. When a row was added, the view filter set above
                        // remains on the returned table.
                        dtArtCuponDF.PrimaryKey = new DataColumn[ 0 ];
            return dtArtCuponDF;
        }
        //Obtener clases participantes
        private DataTable obtenerArticulosCuponDFClases(DataTable dtArtCuponDF, DataGridView dgDetalleDF, DataTable dtClasesParticipantesDF,
                    String idPromocionesDF)
        {
            // Runs the same add-if-absent pass as the segment version. Here a grid row qualifies
            // when its idclase appears as a clase of idPromocionesDF in dtClasesParticipantesDF:
            // idclase 3 with promotion 7 filters clase=3 and idPromociones=7.
            int i;
            DataTable dtSegmentoAux = new DataTable();
            DataTable dtArtCupon = dtArtCuponDF;
                        DataTable dtArtAux;//Tabla auxiliar con los artículos con cupones que se identificaron en la promoción,campos: idpromociones,codigoarticulo,tipoarticulo,descripcion,tiene cupon
            DataRow drBuscarFilExiste, drFilArticulos;
            Object[] PKArtCupon = new Object[ 2 ];
            DataColumn[ ] columnsPKArtCupon = new DataColumn[ 2 ];

            columnsPKArtCupon[ 0 ] = dtArtCuponDF.Columns[ "idPromociones" ];
            columnsPKArtCupon[ 1 ] = dtArtCuponDF.Columns[ "CodigoPremio" ];
            dtArtCupon.PrimaryKey = columnsPKArtCupon;
            
            PKArtCupon = new Object[ 2 ];
            for (i = 0; i < dgDetalleDF.Rows.Count; i++)
            {
               dtClasesParticipantesDF.DefaultView.RowFilter = "clase=" + dgDetalleDF.Rows[ i ].Cells[ "idclase" ].Value.ToString( ) +
                    " and idPromociones=" + idPromocionesDF;
               dtSegmentoAux = dtClasesParticipantesDF.DefaultView.ToTable( ).Copy( );
                if (dtSegmentoAux.Rows.Count > 0)
                {
                      PKArtCupon = new Object[ 2 ];
                      PKArtCupon[ 0 ] = idPromocionesDF;
                      PKArtCupon[ 1 ] = dgDetalleDF.Rows[ i ].Cells[ "codarticulo" ].Value.ToString( );
                      // Find runs against the key set above, so each article code is added at most
                      // once per promotion across the whole grid.
                      drBuscarFilExiste = dtArtCupon.Rows.Find( PKArtCupon );
                    if (drBuscarFilExiste == null)
                    {
                          // As in the segment helper, the first existing row of the promotion
                          // serves as the template, and none existing makes Rows[0] throw.
                          dtArtCuponDF.DefaultView.RowFilter = "idpromociones=" + idPromocionesDF;
                          dtArtAux = dtArtCuponDF.DefaultView.ToTable( ).Copy( );
                          drFilArticulos = dtArtCupon.NewRow( );
                            drFilArticulos[ "Idpromociones" ] = idPromocionesDF;
                            drFilArticulos[ "tipoPremio" ] = dtArtAux.Rows[ 0 ][ "tipoPremio" ].ToString( );
                            drFilArticulos[ "NombrePromocion" ] = dtArtAux.Rows[ 0 ][ "NombrePromocion" ].ToString( );
                            drFilArticulos[ "CodigoPremio" ] = dgDetalleDF.Rows[ i ].Cells[ "codarticulo" ].Value.ToString( );
                            drFilArticulos[ "NombrePremio" ] = dtArtAux.Rows[ 0 ][ "NombrePremio" ].ToString( );
                            drFilArticulos[ "TieneCupon" ] = dtArtAux.Rows[ 0 ][ "TieneCupon" ].ToString( );
                            drFilArticulos[ "arte_tipo_articulo" ] = dtArtAux.Rows[ 0 ][ "arte_tipo_articulo" ].ToString( );
                        dtArtCuponDF.Rows.Add( drFilArticulos );
                    }
                   
                }
            }
            // Clearing the key removes its unique constraint. The returned reference is the table
            // the caller passed in.
            dtArtCuponDF.PrimaryKey = new DataColumn[0];
            return dtArtCuponDF;
        }//Obtener clases participantes

        //Obtenener lineas participantes
        private DataTable obtenerArticulosCuponDFLineas(DataTable dtArtCuponDF, DataGridView dgDetalleDF, DataTable dtLineasParticipantesDF,
                    String idPromocionesDF)
        {
            // Runs the same pattern as the other helpers, but a grid row qualifies only when its
            // idlinea and its idclase match the same participant row of the promotion.
            int i;
            DataTable dtSegmentoAux = new DataTable();
            DataTable dtArtCupon = dtArtCuponDF;
                        DataTable dtArtAux;//Tabla auxiliar con los artículos con cupones que se identificaron en la promoción,campos: idpromociones,codigoarticulo,tipoarticulo,descripcion,tiene cupon
            DataRow drBuscarFilExiste, drFilArticulos;
            Object[] PKArtCupon = new Object[ 2 ];
            DataColumn[ ] columnsPKArtCupon = new DataColumn[ 2 ];

            columnsPKArtCupon[ 0 ] = dtArtCuponDF.Columns[ "idPromociones" ];
            columnsPKArtCupon[ 1 ] = dtArtCuponDF.Columns[ "CodigoPremio" ];
            dtArtCupon.PrimaryKey = columnsPKArtCupon;
            PKArtCupon = new Object[ 2 ];
            for (i = 0; i < dgDetalleDF.Rows.Count; i++)
            {
                // Example: a grid row with idlinea 10 and idclase 4, under promotion 7, filters
                // linea=10 and clase=4 and idPromociones=7.
                dtLineasParticipantesDF.DefaultView.RowFilter = "linea=" + dgDetalleDF.Rows[ i ].Cells[ "idlinea" ].Value.ToString( ) +
                                " and clase=" + dgDetalleDF.Rows[ i ].Cells[ "idclase" ].Value.ToString( ) + " and idPromociones=" + idPromocionesDF;
                dtSegmentoAux = dtLineasParticipantesDF.DefaultView.ToTable( ).Copy( );
                if (dtSegmentoAux.Rows.Count > 0)
                {
                      PKArtCupon = new Object[ 2 ];
                      PKArtCupon[ 0 ] = idPromocionesDF;
                      PKArtCupon[ 1 ] = dgDetalleDF.Rows[ i ].Cells[ "codarticulo" ].Value.ToString( );
                      // The duplicate check is still on the article code alone. Two grid lines of
                      // one article in different participating lines add a single row.
                      drBuscarFilExiste = dtArtCupon.Rows.Find( PKArtCupon );
                    if (drBuscarFilExiste == null)
                    {
                              // The template is the first row already held for the promotion, so
                              // the caller must have loaded one before any line matches.
                              dtArtCuponDF.DefaultView.RowFilter = "idpromociones=" + idPromocionesDF;
                              dtArtAux = dtArtCuponDF.DefaultView.ToTable( ).Copy( );
                              drFilArticulos = dtArtCupon.NewRow( );
                                drFilArticulos[ "Idpromociones" ] = idPromocionesDF;
                                drFilArticulos[ "tipoPremio" ] = dtArtAux.Rows[ 0 ][ "tipoPremio" ].ToString( );
                                drFilArticulos[ "NombrePromocion" ] = dtArtAux.Rows[ 0 ][ "NombrePromocion" ].ToString( );
                                drFilArticulos[ "CodigoPremio" ] = dgDetalleDF.Rows[ i ].Cells[ "codarticulo" ].Value.ToString( );
                                drFilArticulos[ "NombrePremio" ] = dtArtAux.Rows[ 0 ][ "NombrePremio" ].ToString( );
                                drFilArticulos[ "TieneCupon" ] = dtArtAux.Rows[ 0 ][ "TieneCupon" ].ToString( );
                                drFilArticulos[ "arte_tipo_articulo" ] = dtArtAux.Rows[ 0 ][ "arte_tipo_articulo" ].ToString( );
                        dtArtCuponDF.Rows.Add( drFilArticulos );
                    }

                }
            }
            // Clearing the key lets later code append rows freely to the same table.
            dtArtCuponDF.PrimaryKey = new DataColumn[0];
            return dtArtCuponDF;
        }//Obtenener lineas participantes


        //Obtener articulos participantes
        private DataTable obtenerArticulosCuponDFArticulos(DataTable dtArtCuponDF, DataGridView dgDetalleDF, DataTable dtArticulosParticipantesDF,
                    String idPromocionesDF)
        {
            // Runs the same pattern keyed directly on the article: a grid row qualifies when its
            // codarticulo is listed as codigo for the promotion in dtArticulosParticipantesDF.
            int i;
            DataTable dtSegmentoAux = new DataTable();
            DataTable dtArtCupon = dtArtCuponDF;
                        DataTable dtArtAux;//Tabla auxiliar con los artículos con cupones que se identificaron en la promoción,campos: idpromociones,codigoarticulo,tipoarticulo,descripcion,tiene cupon
            DataRow drBuscarFilExiste, drFilArticulos;

            Object[] PKArtCupon = new Object[ 2 ];
            DataColumn[ ] columnsPKArtCupon = new DataColumn[ 2 ];

            columnsPKArtCupon[ 0 ] = dtArtCuponDF.Columns[ "idPromociones" ];
            columnsPKArtCupon[ 1 ] = dtArtCuponDF.Columns[ "CodigoPremio" ];
            dtArtCupon.PrimaryKey = columnsPKArtCupon;
            PKArtCupon = new Object[ 2 ];

            for (i = 0; i < dgDetalleDF.Rows.Count; i++)
            {
               // The code used in this filter is also the CodigoPremio looked up and written
               // below, so a match and its duplicate check use one value.
               dtArticulosParticipantesDF.DefaultView.RowFilter = "codigo=" + dgDetalleDF.Rows[ i ].Cells[ "codarticulo" ].Value.ToString( ) + " and idPromociones=" + idPromocionesDF;
               dtSegmentoAux = dtArticulosParticipantesDF.DefaultView.ToTable( ).Copy( );
                if (dtSegmentoAux.Rows.Count > 0)
                {
                     PKArtCupon = new Object[ 2 ];
                     PKArtCupon[ 0 ] = idPromocionesDF;
                     PKArtCupon[ 1 ] = dgDetalleDF.Rows[ i ].Cells[ "codarticulo" ].Value.ToString( );
                     drBuscarFilExiste = dtArtCupon.Rows.Find( PKArtCupon );
                    if (drBuscarFilExiste == null)
                    {
                         dtArtCuponDF.DefaultView.RowFilter = "idpromociones=" + idPromocionesDF;
                         dtArtAux = dtArtCuponDF.DefaultView.ToTable( ).Copy( );
                         drFilArticulos = dtArtCupon.NewRow( );
                            drFilArticulos[ "Idpromociones" ] = idPromocionesDF;
                            drFilArticulos[ "tipoPremio" ] = dtArtAux.Rows[ 0 ][ "tipoPremio" ].ToString( );
                            drFilArticulos[ "NombrePromocion" ] = dtArtAux.Rows[ 0 ][ "NombrePromocion" ].ToString( );
                            drFilArticulos[ "CodigoPremio" ] = dgDetalleDF.Rows[ i ].Cells[ "codarticulo" ].Value.ToString( );
                            drFilArticulos[ "NombrePremio" ] = dtArtAux.Rows[ 0 ][ "NombrePremio" ].ToString( );
                            drFilArticulos[ "TieneCupon" ] = dtArtAux.Rows[ 0 ][ "TieneCupon" ].ToString( );
                            drFilArticulos[ "arte_tipo_articulo" ] = dtArtAux.Rows[ 0 ][ "arte_tipo_articulo" ].ToString( );
                        dtArtCuponDF.Rows.Add( drFilArticulos );
                    }

                }
            }
            // Clears the key so that the shared table accepts repeated pairs again after this
            // pass.
            dtArtCuponDF.PrimaryKey = new DataColumn[0];
            return dtArtCuponDF;
        }//Obtener articulos participantes
        /// <summary>
        /// Returns the part of the sale that counts toward promotion idPromociones, chosen by the
        /// promotion's TIPOREGISTROPRODUCTO. N takes the whole invoice total, while P, L, C and G
        /// add up only the grid lines whose article, line and class, class, or level belongs to the
        /// promotion. Each matching line adds vtotalI when its iva cell is S and vt otherwise. Zero
        /// comes back when the dataset is missing or empty, when the promotion is not found, or
        /// when the type is none of those five.
        /// </summary>
        decimal obtenerValorTotalArticulosDF(string idPromociones)
        {
                        if (dsTablasPromociones != null && dsTablasPromociones.Tables.Count > 0)
            {
                // Every table here is copied before it is filtered, so the RowFilter changes in
                // this method never touch the views of the shared dataset.
                DataTable dtPromociones = dsTablasPromociones.Tables[ "PV_PROMOCIONES" ].Copy( );
                dtPromociones.DefaultView.RowFilter = "idpromociones=" + idPromociones;
                dtPromociones = dtPromociones.DefaultView.ToTable( );
                if (dtPromociones != null && dtPromociones.Rows.Count > 0)
                {
                    // If the id appears more than once, only the first matching promotion row is
                    // read.
                    string tipoRegistroProducto = dtPromociones.Rows[ 0 ][ "TIPOREGISTROPRODUCTO" ].ToString( );
                    int i;
                    decimal valor;
                    DataRow dr;
                    switch (tipoRegistroProducto)
                    {
                        ///caso de que aplique a todos los articulos
                        case "N":
                                                        // The whole total is parsed from the text box with
                                                        // the current culture. Text that is not a number
                                                        // throws FormatException.
                                                        return decimal.Parse( txttotal.Text );

                        ///caso de que aplique a articulos definidos para esta promocion
                        case "P":
                            valor = 0;
                            DataTable dtArticulos = dsTablasPromociones.Tables[ "PV_PROMOCIONES_ARTICULOS" ].Copy( );
                            dtArticulos.DefaultView.RowFilter = "idpromociones=" + idPromociones;
                            dtArticulos = dtArticulos.DefaultView.ToTable( );
                            // A key on CODIGO lets each grid line be found with a single Find.
                            // Assigning the key throws if the promotion lists the same code twice.
                            dtArticulos.PrimaryKey = new DataColumn[] { dtArticulos.Columns[ "CODIGO" ] };
                            for (i = 0; i < dgDetalle.Rows.Count; i++)
                            {
                                dr = dtArticulos.Rows.Find( dgDetalle.Rows[ i ].Cells[ "codarticulo" ].Value.ToString( ) );
                                if (dr != null)
                                {
                                    // A line of 11.90 with iva S (vtotalI) and a line of 5.00 with
                                    // iva N (vt) sum to 16.90. Each decimal.Parse throws on a cell
                                    // that is not a number.
                                    if (dgDetalle.Rows[ i ].Cells[ "iva" ].Value.ToString( ) == "S")
                                        valor += decimal.Parse( dgDetalle.Rows[ i ].Cells[ "vtotalI" ].Value.ToString( ) );
                                    else
                                        valor += decimal.Parse( dgDetalle.Rows[ i ].Cells[ "vt" ].Value.ToString( ) );
                                }
                            }
                            return valor;
                        ///caso de que aplique a articulos de ciertas lineas definidas para esta promocion
                        case "L":
                            valor = 0;
                            DataTable dtLineas = dsTablasPromociones.Tables[ "PV_PROMOCIONES_LINEAS" ].Copy( );
                            dtLineas.DefaultView.RowFilter = "idpromociones=" + idPromociones;
                            dtLineas = dtLineas.DefaultView.ToTable( ).Copy( );
                            // The key order is Linea then Clase, so PKLineas below must list
                            // idlinea before Idclase. A line counts only together with its class.
                            dtLineas.PrimaryKey = new DataColumn[] { dtLineas.Columns[ "Linea" ], dtLineas.Columns[ "Clase" ] };
                            for (i = 0; i < dgDetalle.Rows.Count; i++)
                            {
                                // Example: a grid row with idlinea 10 and Idclase 4 looks for the
                                // participant row with Linea=10 and Clase=4.
                                object[] PKLineas = { dgDetalle.Rows[ i ].Cells[ "idlinea" ].Value.ToString( ), dgDetalle.Rows[ i ].Cells[ "Idclase" ].Value.ToString( ) };
                                dr = dtLineas.Rows.Find( PKLineas );
                                if (dr != null)
                                {
                                    if (dgDetalle.Rows[ i ].Cells[ "iva" ].Value.ToString( ) == "S")
                                        valor += decimal.Parse( dgDetalle.Rows[ i ].Cells[ "vtotalI" ].Value.ToString( ) );
                                    else
                                        valor += decimal.Parse( dgDetalle.Rows[ i ].Cells[ "vt" ].Value.ToString( ) );
                                }
                            }
                            return valor;

                        ///caso de que aplique a articulos de ciertas clases definidas para esta promocion
                        case "C":
                            valor = 0;
                            DataTable dtClases = dsTablasPromociones.Tables[ "PV_PROMOCIONES_CLASES" ].Copy( );
                            dtClases.DefaultView.RowFilter = "idpromociones=" + idPromociones;
                            dtClases = dtClases.DefaultView.ToTable( ).Copy( );
                            // The key is on Clase alone, so every grid line of a listed class
                            // counts, whatever its line.
                            dtClases.PrimaryKey = new DataColumn[] { dtClases.Columns[ "Clase" ] };
                            for (i = 0; i < dgDetalle.Rows.Count; i++)
                            {
                                dr = dtClases.Rows.Find( dgDetalle.Rows[ i ].Cells[ "Idclase" ].Value.ToString( ) );
                                if (dr != null)
                                {
                                    if (dgDetalle.Rows[ i ].Cells[ "iva" ].Value.ToString( ) == "S")
                                        valor += decimal.Parse( dgDetalle.Rows[ i ].Cells[ "vtotalI" ].Value.ToString( ) );
                                    else
                                        valor += decimal.Parse( dgDetalle.Rows[ i ].Cells[ "vt" ].Value.ToString( ) );
                                }
                            }
                            return valor;
                        ///caso de que aplique a articulos de ciertos segmentos definidos para esta promocion
                        case "G":
                                                        // Segments give a depth and a level code. Before the
                                                        // grid is summed, the concrete cod_nivel_segmento
                                                        // values they cover are expanded from TBL_NIVELES.
                                                        DataTable dtNiveles = dsTablasPromociones.Tables[ "TBL_NIVELES" ].Copy( );
                            DataTable dtSegmentos = dsTablasPromociones.Tables[ "PV_PROMOCIONES_SEGMENTOS" ].Copy( );
                            dtSegmentos.DefaultView.RowFilter = " idPromociones=" + idPromociones;
                            // Holds the segment rows of this promotion, each with a profundidad
                            // and a nivel. The variable is later replaced by the expanded level
                            // table.
                            DataTable tdSegmentosXNiveles = dtSegmentos.DefaultView.ToTable( ).Copy( );
                            // Copy followed by Clear leaves an empty table with the TBL_NIVELES
                            // schema, ready to receive imported rows.
                            DataTable tdAux = dtNiveles.Copy( );
                            tdAux.Rows.Clear( );
                            HashSet<string> codigosNivel = new HashSet<string>( );
                            for (int z = 0; z < tdSegmentosXNiveles.Rows.Count; z++)
                            {
                                // The column name is built from the depth: a segment with
                                // profundidad 2 and nivel 7 filters cod_nivel2=7, selecting every
                                // TBL_NIVELES row whose cod_nivel2 equals 7.
                                dtNiveles.DefaultView.RowFilter = "cod_nivel" + tdSegmentosXNiveles.Rows[ z ][ "profundidad" ].ToString( ) + "=" + tdSegmentosXNiveles.Rows[ z ][ "nivel" ].ToString( );
                                DataTable dtAux = dtNiveles.DefaultView.ToTable( ).Copy( );
                                for (int y = 0; y < dtAux.Rows.Count; y++)
                                {
                                    // ImportRow keeps the column values of the source row. A level
                                    // reached through two segments is imported once.
                                    if (codigosNivel.Add( dtAux.Rows[ y ][ "cod_nivel_segmento" ].ToString( ) ))
                                        tdAux.ImportRow( dtAux.Rows[ y ] );
                                }
                            }

                            // From here on, the variable holds level rows rather than segment
                            // rows.
                            tdSegmentosXNiveles = tdAux.Copy( );

                                                        // The column is added only when TBL_NIVELES lacks
                                                        // it. Every expanded level row is then stamped with
                                                        // the promotion id.
                                                        if (!tdSegmentosXNiveles.Columns.Contains( "IDPROMOCIONES" ))
                                tdSegmentosXNiveles.Columns.Add( "IDPROMOCIONES" );
                            for (int z = 0; z < tdSegmentosXNiveles.Rows.Count; z++)
                            {
                                tdSegmentosXNiveles.Rows[ z ][ "IDPROMOCIONES" ] = idPromociones;
                                                            }

                            valor = 0;

                            // This key assignment relies on the HashSet step above. A repeated
                            // cod_nivel_segmento would make it throw.
                            tdSegmentosXNiveles.PrimaryKey = new DataColumn[] { tdSegmentosXNiveles.Columns[ "cod_nivel_segmento" ] };
                            for (i = 0; i < dgDetalle.Rows.Count; i++)
                            {
                                // Grid lines are matched on their cod_nivel against the expanded
                                // levels. A promotion with no segments leaves the table empty, and
                                // the sum stays 0.
                                dr = tdSegmentosXNiveles.Rows.Find( dgDetalle.Rows[ i ].Cells[ "cod_nivel" ].Value.ToString( ) );
                                                                if (dr != null)
                                {
                                    if (dgDetalle.Rows[ i ].Cells[ "iva" ].Value.ToString( ) == "S")
                                        valor += decimal.Parse( dgDetalle.Rows[ i ].Cells[ "vtotalI" ].Value.ToString( ) );
                                    else
                                        valor += decimal.Parse( dgDetalle.Rows[ i ].Cells[ "vt" ].Value.ToString( ) );
                                }
                            }
                            return valor;
                    }
                    // Reached for a TIPOREGISTROPRODUCTO outside N, P, L, C and G.
                    return 0;
                }
                else
                {
                    return 0;
                }
            }
            else
            {
                return 0;
            }
        }
        /// <summary>
        /// Fills the dtArticulosCupon field with the prize rows of each promotion that applies to
        /// the current sale, and returns that field. When no promotion applies, it returns a new
        /// table with no columns instead. dtPremiosAux lists prizes by promotion. A copy is kept in
        /// dtAuxPremioPromocion because the parameter variable is reassigned below to a promotion
        /// header row.
        /// </summary>
        private DataTable artConfirmarCupon(DataTable dtPremiosAux)
        {
            int i, j, k, m;
            DataTable dtArt = new DataTable();
            DataTable dtAuxPremioPromocion = dtPremiosAux.Copy();
            DataTable dtPremioPromocion = new DataTable();
            DataTable dtArtCupon, dtArtLinea;
            DataTable dtPromoPremio, dtArticulosAux, dtPromoPremioAux;
            DataRow drAux;
                                    // Sized to the grid, but replaced by
                                    // objpromocion.LineasDetalle once promotions are found.
                                    string[ , ] arrayCodigosdetalle = new string[ dgDetalle.Rows.Count, 3 ];
            // This is a local copy of PV_PROMOCIONES, so its view filter can change for each
            // promotion without affecting the dataset.
            dtPromoPremio = dsTablasPromociones.Tables[ "PV_PROMOCIONES" ].Copy( );
            string vCaseTableString = "";
            string vCaseTableStringArticulo = "";
            string vCaseTableStringLineas = "";
            String vCaseTableStringClase = "";
            String vCaseTableStringLinea = "";

            List<string> lstpromociones = new List<string>();
            PromocionesMethodos objpromocion = new PromocionesMethodos(UbicacionLogicaNegocios, Conexion, dsTablasPromociones);
            //Se obtiene la cantidad de articulos de la factura y se guarda cada codigo en la columna codigos del datagridview
            objpromocion.ObtenerCodigosArticulosFacturacion(dgDetalle);
            //Obetener los id de promociones a aplicar
            objpromocion.ObtenerIdPromociones_artConfirmarCupon(dtPremiosAux, lstpromociones);
            // With no applicable promotion, the field is left untouched and a fresh empty table is
            // returned.
            if (lstpromociones.Count > 0)
            {

                // Joins the ids with commas: ids 3 and 8 give 3,8.
                for (i = 0; i < lstpromociones.Count; i++)
                {
                    if (vCaseTableString == "")
                        vCaseTableString = lstpromociones[i];
                    else
                        vCaseTableString = vCaseTableString + "," + lstpromociones[i];
                }
                                // The helper gets the dataset again right before the participant
                                // query. The coupon table receives its columns before any row is
                                // added to it.
                                objpromocion.dsTablasPromo = dsTablasPromociones;
                                objpromocion.ObtenerArticulosParticipantes(vCaseTableString);
                                objpromocion.crearColumnasDTArticuloCupon(dtArticulosCupon);
                vCaseTableStringArticulo = objpromocion.CodigosDetalle;
                arrayCodigosdetalle = objpromocion.LineasDetalle;
                for (i = 0; i < lstpromociones.Count; i++)
                {
                    // Reads this promotion's header row from the local PV_PROMOCIONES copy to
                    // obtain its product rule.
                    dtPromoPremio.DefaultView.RowFilter = "IDPROMOCIONES=" + lstpromociones[ i ];
                    dtPromoPremioAux = dtPromoPremio.DefaultView.ToTable( ).Copy( );
                                        // Rows[0] assumes the id exists in PV_PROMOCIONES. N, S
                                        // and P share one branch, L is handled inline, C and G are
                                        // passed whole to the helper, and any other value adds
                                        // nothing.
                                        switch (dtPromoPremioAux.Rows[ 0 ][ "TIPOREGISTROPRODUCTO" ].ToString( ))
                    {
                        case "N":
                        case "S":
                        case "P":
                            // The column is added only when missing because the same field table
                            // is reused across promotions and across calls.
                            if (!dtArticulosCupon.Columns.Contains( "arte_tipo_articulo" ))
                                dtArticulosCupon.Columns.Add( "arte_tipo_articulo" );
                            // dtArtCupon is the helper's own DtArt, so this filter is set on its
                            // view. ToTable then takes the rows of this promotion.
                            dtArtCupon = objpromocion.DtArt;
                            dtArtCupon.DefaultView.RowFilter = "idPromociones=" + lstpromociones[ i ];
                            dtArt = objpromocion.DtArt.DefaultView.ToTable( ).Copy( );
                            dtPromoPremio.DefaultView.RowFilter = "idPromociones=" + lstpromociones[ i ];
                            // dtPremiosAux now holds this promotion's PV_PROMOCIONES row, read
                            // below for NOMBRE_PROMOCION. dtPremioPromocion takes this promotion's
                            // prizes from the saved copy.
                            dtPremiosAux = dtPromoPremio.DefaultView.ToTable( ).Copy( );
                            dtAuxPremioPromocion.DefaultView.RowFilter = "IdPromociones=" + lstpromociones[ i ];
                            dtPremioPromocion = dtAuxPremioPromocion.DefaultView.ToTable( );
                            if (dtPremioPromocion.Rows.Count > 0)
                            {
                                // Keeps the participant articles whose codigo is among the invoice
                                // codes. CodigosDetalle is pasted in as the list, so it must read
                                // like 1001,1002 for the expression to parse.
                                dtArt.DefaultView.RowFilter = "codigo in(" + vCaseTableStringArticulo + ")";
                                dtArt = dtArt.DefaultView.ToTable( );
                                if (dtArt.Rows.Count > 0)
                                {
                                    objpromocion.DtAux1 = dtArt;
                                    // When invoice articles participate, the helper builds the
                                    // prize rows from DtAux1. Otherwise each prize is expanded
                                    // below according to its TIPOARTICULO.
                                    objpromocion.ArticulosDefinidos( dtPremioPromocion, dtArticulosCupon, lstpromociones, i, dtPremiosAux, dgDetalle );
                                }
                                else
                                {
                                    for (j = 0; j < dtPremioPromocion.Rows.Count; j++)
                                    {
                                        // Type V prizes are looked up as special articles. Their
                                        // UMEDIDA decides between rows for discounted articles and
                                        // a single row for the article itself.
                                        if (dtPremioPromocion.Rows[ j ][ "TIPOARTICULO" ].ToString( ) == "V")
                                        {
                                            dtArticulosAux = consultaPromociones.ObtenerPROMOCIONES_ARTICULOSPECIALES( dtPremioPromocion.Rows[ j ][ "CodigoArticulo" ].ToString( ) );
                                            // Rows[0] assumes the special article query returns a
                                            // row for the prize code.
                                            if (dtArticulosAux.Rows[ 0 ][ "UMEDIDA" ].ToString( ) == "%")
                                            {
                                                if (dtArt.Rows.Count > 0)
                                                {
                                                    for (m = 0; m < dtArt.Rows.Count; m++)
                                                    {
                                                        drAux = dtArticulosCupon.NewRow( );
                                                        drAux[ "idPromociones" ] = lstpromociones[ i ];
                                                        drAux[ "tipoPremio" ] = dtPremioPromocion.Rows[ j ][ "tipoArticulo" ].ToString( );
                                                        drAux[ "NombrePromocion" ] = dtPremiosAux.Rows[ 0 ][ "NOMBRE_PROMOCION" ].ToString( );
                                                        drAux[ "CodigoPremio" ] = dtArt.Rows[ m ][ "codigo" ].ToString( );
                                                        drAux[ "NombrePremio" ] = dtArt.Rows[ m ][ "descripcion" ].ToString( );
                                                        drAux[ "TieneCupon" ] = "N";
                                                        drAux[ "arte_tipo_articulo" ] = "";
                                                        if (dtArticulosAux.Rows[ 0 ][ "arte_tipo_articulo" ].ToString( ) == "F")
                                                        {
                                                            drAux[ "arte_tipo_articulo" ] = "F";
                                                            drAux[ "NombrePremio" ] = dtPremiosAux.Rows[ 0 ][ "NOMBRE_PROMOCION" ].ToString( );
                                                            dtArticulosCupon.Rows.Add( drAux );
                                                            break;
                                                        }
                                                        dtArticulosCupon.Rows.Add( drAux );
                                                    }
                                                }
                                                else
                                                {
                                                    // The helper supplies the articles to discount for
                                                    // this promotion and grid. Each becomes a row with
                                                    // TieneCupon N, except that an article type of F
                                                    // yields one row named after the promotion and ends
                                                    // the loop.
                                                    dtArt = objpromocion.obtenerArticulosAplicarDescuento( dtPremiosAux.Rows[ 0 ], dgDetalle );
                                                    if (dtArt.Rows.Count > 0)
                                                    {
                                                        for (m = 0; m < dtArt.Rows.Count; m++)
                                                        {
                                                            drAux = dtArticulosCupon.NewRow( );
                                                            drAux[ "idPromociones" ] = lstpromociones[ i ];
                                                            drAux[ "tipoPremio" ] = dtPremioPromocion.Rows[ j ][ "tipoArticulo" ].ToString( );
                                                            drAux[ "NombrePromocion" ] = dtPremiosAux.Rows[ 0 ][ "NOMBRE_PROMOCION" ].ToString( );
                                                            drAux[ "CodigoPremio" ] = dtArt.Rows[ m ][ "codigo" ].ToString( );
                                                            drAux[ "NombrePremio" ] = dtArt.Rows[ m ][ "descripcion" ].ToString( );
                                                            drAux[ "TieneCupon" ] = "N";
                                                            if (dtArticulosAux.Rows[ 0 ][ "arte_tipo_articulo" ].ToString( ) == "F")
                                                            {
                                                                drAux[ "arte_tipo_articulo" ] = "F";
                                                                drAux[ "NombrePremio" ] = dtPremiosAux.Rows[ 0 ][ "NOMBRE_PROMOCION" ].ToString( );
                                                                dtArticulosCupon.Rows.Add( drAux );
                                                                break;
                                                            }
                                                            dtArticulosCupon.Rows.Add( drAux );
                                                        }
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                // A special article that is not a percentage is
                                                // added once, with its own code and description.
                                                drAux = dtArticulosCupon.NewRow( );
                                                drAux[ "idPromociones" ] = lstpromociones[ i ];
                                                drAux[ "tipoPremio" ] = dtPremioPromocion.Rows[ j ][ "tipoArticulo" ].ToString( );
                                                drAux[ "NombrePromocion" ] = dtPremiosAux.Rows[ 0 ][ "NOMBRE_PROMOCION" ].ToString( );
                                                drAux[ "CodigoPremio" ] = dtArticulosAux.Rows[ 0 ][ "codigo" ].ToString( );
                                                drAux[ "NombrePremio" ] = dtArticulosAux.Rows[ 0 ][ "descripcion" ].ToString( );
                                                drAux[ "TieneCupon" ] = "N";
                                                dtArticulosCupon.Rows.Add( drAux );
                                            }
                                        }
                                        else
                                        {
                                            // Other prize types come from the promotion article
                                            // query, which adds one prize row per returned row.
                                            dtArticulosAux = consultaPromociones.ObtenerPROMOCIONES_ARTICULOS( dtPremioPromocion.Rows[ j ][ "CodigoArticulo" ].ToString( ) );
                                            for (m = 0; m < dtArticulosAux.Rows.Count; m++)
                                            {
                                                drAux = dtArticulosCupon.NewRow( );
                                                drAux[ "idPromociones" ] = lstpromociones[ i ];
                                                drAux[ "tipoPremio" ] = dtPremioPromocion.Rows[ j ][ "tipoArticulo" ].ToString( );
                                                drAux[ "NombrePromocion" ] = dtPremiosAux.Rows[ 0 ][ "NOMBRE_PROMOCION" ].ToString( );
                                                drAux[ "CodigoPremio" ] = dtArticulosAux.Rows[ 0 ][ "codigo" ].ToString( );
                                                drAux[ "NombrePremio" ] = dtArticulosAux.Rows[ m ][ "descripcion" ].ToString( );
                                                drAux[ "TieneCupon" ] = "N";
                                                dtArticulosCupon.Rows.Add( drAux );
                                            }
                                        }
                                    }
                                }
                            }
                            break;
                        // Class promotions are handed whole to the helper. It receives the current
                        // values of dtArt, dtPremiosAux and dtPremioPromocion, which this branch
                        // does not filter again.
                        case "C":
                            objpromocion.DtAux1 = dtArt;
                            objpromocion.artConfirmarCuponCaseC(dtPromoPremio,
                                dtPremiosAux, lstpromociones, dtPremioPromocion, dgDetalle, dtArticulosCupon, i, dtAuxPremioPromocion);
                                                        break;
                        case "L":
                            if (!dtArticulosCupon.Columns.Contains( "arte_tipo_articulo" ))
                                dtArticulosCupon.Columns.Add( "arte_tipo_articulo" );
                            // Line promotions use the helper's DtArtLinea, whose view filter is
                            // set here.
                            dtArtLinea = objpromocion.DtArtLinea;
                            dtArtLinea.DefaultView.RowFilter = "IDPROMOCIONES=" + lstpromociones[ i ];
                            dtArt = objpromocion.DtArtLinea.DefaultView.ToTable( );
                            dtPromoPremio.DefaultView.RowFilter = "IDPROMOCIONES=" + lstpromociones[ i ];
                            dtPremiosAux = dtPromoPremio.DefaultView.ToTable( ).Copy( );
                            dtAuxPremioPromocion.DefaultView.RowFilter = "IDPROMOCIONES=" + lstpromociones[ i ];
                            dtPremioPromocion = dtAuxPremioPromocion.DefaultView.ToTable( );
                            if (dtPremioPromocion.Rows.Count > 0)
                            {
                                for (j = 0; j < dgDetalle.Rows.Count; j++)
                                {
                                    if (vCaseTableStringLineas == "")
                                        vCaseTableStringLineas = "(Clase=" + arrayCodigosdetalle[ j, 1 ] + " and Linea=" + arrayCodigosdetalle[ j, 2 ] + ")";
                                    else
                                        vCaseTableStringLineas = vCaseTableStringLineas + " or (Clase=" + arrayCodigosdetalle[ j, 1 ] + " and Linea=" + arrayCodigosdetalle[ j, 2 ] + ")";
                                }
                                // An empty grid leaves the string empty and skips this branch.
                                if (vCaseTableStringLineas != "")
                                {
                                    dtArt.DefaultView.RowFilter = vCaseTableStringLineas;
                                    dtArt = dtArt.DefaultView.ToTable( );
                                    if (dtArt.Rows.Count > 0)
                                    {
                                        for (j = 0; j < dtPremioPromocion.Rows.Count; j++)
                                        {
                                            // Prizes split as in the article branch: V with
                                            // UMEDIDA % takes its row from the grid, while other V
                                            // prizes and all other types take one row from the
                                            // article queries.
                                            if (dtPremioPromocion.Rows[ j ][ "TIPOARTICULO" ].ToString( ) == "V")
                                            {
                                                dtArticulosAux = consultaPromociones.ObtenerPROMOCIONES_ARTICULOSPECIALES( dtPremioPromocion.Rows[ j ][ "CodigoArticulo" ].ToString( ) );
                                                if (dtArticulosAux.Rows[ 0 ][ "UMEDIDA" ].ToString( ) == "%")
                                                {
                                                    // Scans grid lines in order and takes the first
                                                    // whose class and line both appear in dtArt. Setting
                                                    // k to the row count and then breaking leaves both
                                                    // loops, so each % prize adds at most one row.
                                                    for (k = 0; k < dgDetalle.Rows.Count; k++)
                                                    {
                                                        vCaseTableStringClase = dgDetalle.Rows[ k ].Cells[ "idClase" ].Value.ToString( );
                                                        vCaseTableStringLinea = dgDetalle.Rows[ k ].Cells[ "idLinea" ].Value.ToString( );
                                                        for (m = 0; m < dtArt.Rows.Count; m++)
                                                        {
                                                            if (vCaseTableStringClase == dtArt.Rows[ m ][ "Clase" ].ToString( ) && vCaseTableStringLinea == dtArt.Rows[ m ][ "Linea" ].ToString( ))
                                                            {
                                                                drAux = dtArticulosCupon.NewRow( );
                                                                drAux[ "idPromociones" ] = lstpromociones[ i ];
                                                                drAux[ "tipoPremio" ] = dtPremioPromocion.Rows[ j ][ "tipoArticulo" ].ToString( );
                                                                drAux[ "NombrePromocion" ] = dtPremiosAux.Rows[ 0 ][ "NOMBRE_PROMOCION" ].ToString( );
                                                                drAux[ "CodigoPremio" ] = dgDetalle.Rows[ k ].Cells[ "codarticulo" ].Value.ToString( );
                                                                drAux[ "NombrePremio" ] = dgDetalle.Rows[ k ].Cells[ "Nombre" ].Value.ToString( );
                                                                drAux[ "TieneCupon" ] = "N";
                                                                // Article type F renames the prize after the
                                                                // promotion. In either case only the first matching
                                                                // grid line is used.
                                                                if (dtArticulosAux.Rows[ 0 ][ "arte_tipo_articulo" ].ToString( ) == "F")
                                                                {
                                                                    drAux[ "arte_tipo_articulo" ] = "F";
                                                                    drAux[ "NombrePremio" ] = dtPremiosAux.Rows[ 0 ][ "NOMBRE_PROMOCION" ].ToString( );
                                                                    dtArticulosCupon.Rows.Add( drAux );
                                                                    k = dgDetalle.Rows.Count;
                                                                    break;
                                                                }
                                                                dtArticulosCupon.Rows.Add( drAux );
                                                                k = dgDetalle.Rows.Count;
                                                                break;
                                                            }
                                                        }
                                                    }
                                                }
                                                else
                                                {
                                                    drAux = dtArticulosCupon.NewRow( );
                                                    drAux[ "idPromociones" ] = lstpromociones[ i ];
                                                    drAux[ "tipoPremio" ] = dtPremioPromocion.Rows[ j ][ "tipoArticulo" ].ToString( );
                                                    drAux[ "NombrePromocion" ] = dtPremiosAux.Rows[ 0 ][ "NOMBRE_PROMOCION" ].ToString( );
                                                    drAux[ "CodigoPremio" ] = dtArticulosAux.Rows[ 0 ][ "codigo" ].ToString( );
                                                    drAux[ "NombrePremio" ] = dtArticulosAux.Rows[ 0 ][ "descripcion" ].ToString( );
                                                    drAux[ "TieneCupon" ] = "N";
                                                    dtArticulosCupon.Rows.Add( drAux );
                                                }
                                            }
                                            else
                                            {
                                                // Only the first returned article is used, and
                                                // nothing is added when the query returns no rows.
                                                dtArticulosAux = consultaPromociones.ObtenerPROMOCIONES_ARTICULOS( dtPremioPromocion.Rows[ j ][ "CodigoArticulo" ].ToString( ) );
                                                if (dtArticulosAux.Rows.Count > 0)
                                                {
                                                    drAux = dtArticulosCupon.NewRow( );
                                                    drAux[ "idPromociones" ] = lstpromociones[ i ];
                                                    drAux[ "tipoPremio" ] = dtPremioPromocion.Rows[ j ][ "tipoArticulo" ].ToString( );
                                                    drAux[ "NombrePromocion" ] = dtPremiosAux.Rows[ 0 ][ "NOMBRE_PROMOCION" ].ToString( );
                                                    drAux[ "CodigoPremio" ] = dtArticulosAux.Rows[ 0 ][ "codigo" ].ToString( );
                                                    drAux[ "NombrePremio" ] = dtArticulosAux.Rows[ 0 ][ "descripcion" ].ToString( );
                                                    drAux[ "TieneCupon" ] = "N";
                                                    dtArticulosCupon.Rows.Add( drAux );
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            break;

                        //Se verifica si esta promoción tiene segmentos
                        case "G":
                            // Segment promotions are passed whole to the helper, like class
                            // promotions, with the same tables as they stand at this point.
                            objpromocion.artConfirmarCuponCaseG(lstpromociones,
                                dtPromoPremio,
                                dtPremiosAux, dtPremioPromocion, i, dgDetalle,
                                                                dtArticulosCupon, dtAuxPremioPromocion );

                            break;

                    }
                }

                // Returns the field itself, so the caller and later calls share one instance.
                return dtArticulosCupon;
            }
            return new DataTable();
        }
        /// <summary>
        /// Expresses a fixed amount as a percentage of the invoice value: 25000 over 200000 gives
        /// 25000*100/200000 = 12.5. Rounding to 12 decimals turns 10000 over 30000, which is
        /// 33.333333333333336, into 33.333333333333. ToString uses the current culture's decimal
        /// separator. A zero valorFactura yields infinity or NaN from the double division rather
        /// than an exception.
        /// </summary>
        private string calcularPorcentajeDescuento(double valorFactura, double valorFijo)
        {
            //Porcentaje de descuento = valor fijo * 100 / valor de la factura
            double porcentaje = valorFijo * 100 / valorFactura;
            porcentaje = Math.Round(porcentaje, 12);
            return porcentaje.ToString();
        }
        /// <summary>
        /// Writes valdescuento into the DESCUENTO column of every row in dtFormasPago. A null table
        /// is skipped, and an empty table is left unchanged.
        /// </summary>
        private void ponerdescuen()
        {
            if (dtFormasPago != null)
            {
                foreach (DataRow dr in dtFormasPago.Rows)
                {
                    dr["DESCUENTO"] = valdescuento;
                }
            }
        }
    }
}
