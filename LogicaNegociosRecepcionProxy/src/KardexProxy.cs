/*
 * Computes the stock and cost effects of an inventory movement's detail lines and returns the
 * updated tables so they can be saved. TablasKardex stores the company, branch, office and
 * warehouse in fields and calls moverkardex. moverkardex splits the lines into batches by product,
 * loads the matching product, product-per-warehouse and kardex rows through ADRecepcion, and for
 * each line calls moverexistenciafarm for the resulting quantity and then valorizarcosto for
 * price, unit cost and running totals. These helpers share instance fields and the error flag, so
 * each depends on fields set earlier in the same TablasKardex call. TablasKardex then writes the
 * totals into the header, sets primary keys and returns four tables in one DataSet.
 */
using System;
using LogicaDatosRecepcion;
using System.Data;


namespace LogicaNegociosRecepcionProxy
{
    public class KardexProxy
    {
        #region Declaración de Variables
        long num_mov;
        /// <summary>
        /// Pharmacy mode. When true, PPP is treated as a per-package price and divided by the
        /// product's valor_pos to get a unit price, and the resulting quantity is split into entero
        /// and fraccion.
        /// </summary>
        bool farmacia;
        /// <summary>
        /// Set by the helper methods when a line fails, and by moverkardex when loading or processing
        /// fails. Once it is true, TablasKardex returns null.
        /// TablasKardex sets it back to false at the start of each call.
        /// </summary>
        bool error = false;
        /// <summary>
        /// Data layer used for every query. It is created once in the constructor and shared by all
        /// calls on this instance.
        /// </summary>
        ADRecepcion adRecepcion = null;
        /// <summary>
        /// These four location fields are overwritten by each TablasKardex call. They are passed to
        /// the data-layer queries and used as key values in Rows.Find.
        /// </summary>
        string oficina = "";
        string idbodega = "";
        string compania = "";
        string sucursal = "";
        /// <summary>
        /// Running sum of costo_inv for lines whose nature is "I". montotmen sums lines of any
        /// other nature. Both are reset at the start of TablasKardex and end up in the header's
        /// monto.
        /// </summary>
        decimal montotmas = 0;
        decimal montotmen = 0;
        bool cabajus = false;
        /// <summary>
        /// Movement-type table loaded at the start of moverkardex. vertipo, afectacosto and
        /// tipodecosto each filter it by tipo_mov and read the first match.
        /// </summary>
        DataTable dtmovimientos = null;
        /// <summary>
        /// These three tables are reloaded for each batch of 200 lines, or loaded once in the first
        /// batch of an initial load. After the last batch they hold the merged rows of every batch.
        /// </summary>
        DataTable dtarticulos = null;
        DataTable dtbodegaproducto = null;
        /// <summary>
        /// Kardex rows for the current batch. moverexistenciafarm and valorizarcosto key this table
        /// by codigo_producto and update cantidad_total and costo_total in place, so a later line
        /// of the same product starts from the values an earlier line left.
        /// </summary>
        DataTable dtkardexart = null;
        #endregion

        /// <summary>
        /// Passes the application name and a fixed configuration key to the data layer.
        /// </summary>
        public KardexProxy(string Aplicacion)
        {            
            adRecepcion = new ADRecepcion(Aplicacion, "CONEXIONBDDREC");
        }
        #region CREACION del DATASET
        /// <summary>
        /// Pass-through to the data layer. It returns the table that the data layer builds for
        /// movement headers.
        /// </summary>
        public DataTable crearCabeceraK()
        {
            return adRecepcion.maestroMovInvent();     
        }        
        /// <summary>
        /// Pass-through to the data layer. It returns the table that the data layer builds for
        /// movement details.
        /// </summary>
        public DataTable crearDetalleK()
        {
            return adRecepcion.movInvent(); 
        }       
        /// <summary>
        /// Returns header, detail, products and product-per-warehouse in that order, with primary
        /// keys set. Returns null if an exception reaches this method or if the error flag was
        /// set. dtCabMovInvent must have at least one row, because row 0 gets the amount.
        /// </summary>
        public DataSet TablasKardex(DataTable dtCabMovInvent, DataTable dtDetMovInvent ,bool cargarini,string oficina, string idbodega,string compania, string sucursal,bool farmacia)
        {                      
            #region ELOG
            System.Diagnostics.EventLog myLog = new System.Diagnostics.EventLog();
            bool exists;
            #endregion
            // Resets the totals and the error flag so that an earlier call on this instance is not
            // carried over.
            montotmas=0;
            montotmen = 0;            
            error = false;
            try{
                              
                this.compania = compania;
                this.sucursal = sucursal;
                this.oficina = oficina;
                this.idbodega = idbodega;
                this.farmacia = farmacia;
                myLog = new System.Diagnostics.EventLog();
                // Creates the PUNTOVENTA source in the Application log if it is missing, then
                // writes a warning entry that marks the start of the call.
                exists = System.Diagnostics.EventLog.SourceExists("PUNTOVENTA");
                if (!exists)
                    System.Diagnostics.EventLog.CreateEventSource("PUNTOVENTA", "Application");
                myLog.Source = "PUNTOVENTA";
                // moverkardex receives the detail table by ref and, when it succeeds, replaces it
                // with a merged copy of every batch. The dtDetMovInvent keyed and returned below
                // is therefore that copy, not the table the caller passed in.
                myLog.WriteEntry("Kardex Kardex Funcion TablasKardex", System.Diagnostics.EventLogEntryType.Warning);
                //Aqui se pasa el dt del movimiento detallado 
                moverkardex(ref dtDetMovInvent, cargarini,dtCabMovInvent);
                
            }
            catch (Exception e){
                // The message, source and stack trace are logged, and null is returned before the
                // header is touched.
                myLog = new System.Diagnostics.EventLog();
                exists = System.Diagnostics.EventLog.SourceExists("PUNTOVENTA");
                if (!exists)
                    System.Diagnostics.EventLog.CreateEventSource("PUNTOVENTA", "Application");
                myLog.Source = "PUNTOVENTA";
                myLog.WriteEntry("Kardex" + e.Message + "-" + e.Source + "-" + e.StackTrace + " Kardex Funcion TablasKardex", System.Diagnostics.EventLogEntryType.Warning);                
                return null; 
            }
            // montotmas takes precedence. For example, montotmas 0 and montotmen 35.5 give monto
            // 35.5. With both nonzero, monto gets montotmas only.
            if (montotmas != 0)
                dtCabMovInvent.Rows[0]["monto"] = montotmas;
            else
                dtCabMovInvent.Rows[0]["monto"] = montotmen;

            // With exactly two header rows, each row's monto is set again by its own tipo_mov:
            // AJUSMAS rows get montotmas and AJUSMEN rows get montotmen. This overrides the choice
            // made just above.
            if (dtCabMovInvent.Rows.Count == 2)
            {

                if (dtCabMovInvent.Rows[0]["tipo_mov"].ToString().Equals("AJUSMAS"))
                    dtCabMovInvent.Rows[0]["monto"] = montotmas;
                if (dtCabMovInvent.Rows[0]["tipo_mov"].ToString().Equals("AJUSMEN"))
                    dtCabMovInvent.Rows[0]["monto"] = montotmen;
                
                if (dtCabMovInvent.Rows[1]["tipo_mov"].ToString().Equals("AJUSMAS"))
                    dtCabMovInvent.Rows[1]["monto"] = montotmas;
                if (dtCabMovInvent.Rows[1]["tipo_mov"].ToString().Equals("AJUSMEN"))
                    dtCabMovInvent.Rows[1]["monto"] = montotmen;
            }


            // The monto values above are written before this check, so the caller's header rows
            // are already changed even when null is returned.
            if (error)
                return null;
            //Guardar las tablas con los PrimaryKeys respectivos
            DataColumn[] dataColums = new DataColumn[7];
            dataColums[0] = dtCabMovInvent.Columns["Compania"];
            dataColums[1] = dtCabMovInvent.Columns["sucursal"];
            dataColums[2] = dtCabMovInvent.Columns["oficina"];
            dataColums[3] = dtCabMovInvent.Columns["tipo_mov"];
            dataColums[4] = dtCabMovInvent.Columns["num_mov"];
            dataColums[5] = dtCabMovInvent.Columns["serie_factura"];
            dataColums[6] = dtCabMovInvent.Columns["tipo_causa"];
            dtCabMovInvent.PrimaryKey = dataColums;
            
            // AutoIncrement only generates values for rows that are added after this point.
            // Existing detail rows keep their secuencial numbers.
            dtDetMovInvent.Columns["numerosecuencialmovimiento"].AutoIncrement = true;
            dataColums = new DataColumn[9];
            dataColums[0] = dtDetMovInvent.Columns["Compania"];
            dataColums[1] = dtDetMovInvent.Columns["sucursal"];
            dataColums[2] = dtDetMovInvent.Columns["oficina"];
            dataColums[3] = dtDetMovInvent.Columns["tipo_mov"];
            dataColums[4] = dtDetMovInvent.Columns["num_mov"];
            dataColums[5] = dtDetMovInvent.Columns["codigo_producto"];
            dataColums[6] = dtDetMovInvent.Columns["secuencial"];
            dataColums[7] = dtDetMovInvent.Columns["serie_factura"];
            dataColums[8] = dtDetMovInvent.Columns["tipo_causa"];
            dtDetMovInvent.PrimaryKey = dataColums;
             
            // On success, dtarticulos and dtbodegaproducto are the merged copies that moverkardex
            // built, including the existencias and ppp changes made during processing.
            dataColums = new DataColumn[2];
            dataColums[0] = dtarticulos.Columns["compania"];
            dataColums[1] = dtarticulos.Columns["codigo"];
            dtarticulos.PrimaryKey = dataColums;
   
            dataColums = new DataColumn[3];
            dataColums[0] = dtbodegaproducto.Columns["compania"];
            dataColums[1] = dtbodegaproducto.Columns["idbodega"];
            dataColums[2] = dtbodegaproducto.Columns["codigo"];
            dtbodegaproducto.PrimaryKey = dataColums;

            // DataSet.Tables.Add throws if a table already belongs to another DataSet. This also
            // happens outside the try block.
            DataSet dataset = new DataSet();
            dataset.Tables.Add(dtCabMovInvent);
            dataset.Tables.Add(dtDetMovInvent);
            dataset.Tables.Add(dtarticulos);
            dataset.Tables.Add(dtbodegaproducto);

            return dataset;
        }
        #endregion
        /// <summary>
        /// Pass-through to the data layer with the same three arguments.
        /// </summary>
        public DataTable sacarcausas(string cod_causa, string descripcion, string abrebviatura) {
            return adRecepcion.sacarcausas(cod_causa, descripcion, abrebviatura);
        }
        //----------------------------------------------------------------------------------------------------
        //MOVER KARDEX Y OBTENER EXISTENCIAS
        //----------------------------------------------------------------------------------------------------              
        private void moverkardex(ref DataTable dtkardex,bool cargarini, DataTable dtCabMovInvent)
        {
            #region ELOG
            // Batching, loading and per-line processing for TablasKardex. Any exception inside
            // this method, including one thrown by moverexistenciafarm or tipodecosto (neither has
            // its own handler), stops every remaining batch and sets error.
            System.Diagnostics.EventLog myLog = new System.Diagnostics.EventLog();
            bool exists;
            #endregion
            
            
            string codigosArticulos;

            try
            {                                                
                exists = System.Diagnostics.EventLog.SourceExists("kar");
                if (!exists)
                    System.Diagnostics.EventLog.CreateEventSource("kar", "Application");
                myLog.Source = "kar";   
                // The movement-type table must be loaded before any line is processed, because
                // every type lookup filters it.
                dtmovimientos = adRecepcion.sacarMovimientos("");

                #region Filtrar los Articulos
                // Filtramos los articulos
                codigosArticulos = "''";
                int tamanoLote=200;
                // A null table is only logged here. The Rows access on the next line then throws,
                // and the catch below sets error.
                if (dtkardex==null)
                     myLog.WriteEntry("Dev="+"NULL", System.Diagnostics.EventLogEntryType.Warning);
                myLog.WriteEntry("Dev=" + dtkardex.Rows.Count.ToString(), System.Diagnostics.EventLogEntryType.Warning);
                // Number of batches, rounded up. For example, 450 lines give 450/200 = 2 remaining
                // 2.25, so numeroLotes becomes 3 (200, 200 and 50 lines). With 0 lines the loop does not
                // run, the copies of the merged tables below throw, and TablasKardex returns null.
                int numeroLotes = dtkardex.Rows.Count / tamanoLote;
                decimal cocienteExacto = Convert.ToDecimal(dtkardex.Rows.Count) / Convert.ToDecimal(tamanoLote);
                if (cocienteExacto > Convert.ToDecimal(numeroLotes))
                    numeroLotes++;
                // dtKardexCompleto is the fixed source that each batch filters. dtKardexUnido
                // starts empty with the same schema, collects processed rows, and serves as the
                // record of products already handled.
                DataTable dtKardexCompleto = dtkardex.Copy();
                DataTable dtKardexUnido= dtkardex.Clone();
                // The merged product and warehouse tables stay null until the first batch that
                // loads data. That null test also tells the initial-load path whether its one-time
                // load has happened.
                DataTable dtArticulosUnido = null;
                DataTable dtBodegaProductoUnido = null;
                myLog.WriteEntry("Dev=" + dtCabMovInvent.Rows[0]["num_mov"].ToString(), System.Diagnostics.EventLogEntryType.Warning);
                myLog.WriteEntry("Kardex div=" + numeroLotes, System.Diagnostics.EventLogEntryType.Warning);
                for (int l = 1; l <= numeroLotes; l++) {
                    myLog = new System.Diagnostics.EventLog();
                    exists = System.Diagnostics.EventLog.SourceExists("kar");
                    if (!exists)
                        System.Diagnostics.EventLog.CreateEventSource("kar", "Application");
                    myLog.Source = "kar";

                    myLog.WriteEntry("Kardex k=" + l, System.Diagnostics.EventLogEntryType.Warning);
                    codigosArticulos = "''";
                    // The positions covered by batch l run from (l-1)*200 to l*200-1. For example,
                    // batch 2 scans positions 200 through 399, and the last batch stops at the row
                    // count.
                    for (int p = (l - 1) * tamanoLote; (p < l * tamanoLote && p < dtKardexCompleto.Rows.Count) ; p++) {

                        // Skips a product whose lines an earlier batch already merged. Single
                        // quotes are doubled so the code is a valid literal in the filter
                        // expression.
                        if (dtKardexUnido.Select("codigo_producto='" + dtKardexCompleto.Rows[p]["codigo_producto"].ToString().Replace("'", "''") + "'").Length > 0) continue;
                        if (codigosArticulos.Equals("''"))
                            codigosArticulos = "'"+dtKardexCompleto.Rows[p]["codigo_producto"].ToString().Replace("'", "''") + "'";
                        else
                            codigosArticulos += ",'" + dtKardexCompleto.Rows[p]["codigo_producto"].ToString().Replace("'", "''")+"'";

                    }
                    // The filter matches by code, not by position: a batch takes all the lines of its
                    // products, and a product that an earlier batch took is left out.
                    if (codigosArticulos.Equals("''")) continue;
                    dtKardexCompleto.DefaultView.RowFilter = "codigo_producto in (" + codigosArticulos + ")";
                    // The ref parameter now points to this batch's filtered table. The per-line
                    // updates below change these rows, not those of dtKardexCompleto. For example,
                    // if product A sits at positions 5 and 250, batch 1 takes both lines and batch
                    // 2 skips A.
                    dtkardex = dtKardexCompleto.DefaultView.ToTable();

                    myLog = new System.Diagnostics.EventLog();
                    exists = System.Diagnostics.EventLog.SourceExists("kar");
                    if (!exists)
                        System.Diagnostics.EventLog.CreateEventSource("kar", "Application");
                    myLog.Source = "kar";
                    myLog.WriteEntry("Kardex " +codigosArticulos+"="+dtkardex.Rows.Count, System.Diagnostics.EventLogEntryType.Warning);
                    codigosArticulos = "''";
                    myLog.WriteEntry("Dev="+cargarini.ToString(), System.Diagnostics.EventLogEntryType.Warning);
                    // For a normal movement only this batch's products are loaded. For an initial
                    // load (cargarini) all products of the company are loaded once, in the first
                    // batch, and the kardex query gets the empty list "''".
                    if (!cargarini)
                    {

                        // The list is rebuilt from the filtered rows, so a product with several
                        // lines appears several times in the IN list. A repeated code does not
                        // change which rows match.
                        foreach (DataRow fil in dtkardex.Rows)
                        {

                            if (codigosArticulos.Equals("''"))
                                codigosArticulos = "'" + fil["codigo_producto"].ToString().Replace("'", "''") + "'";
                            else
                                codigosArticulos += ",'" + fil["codigo_producto"].ToString().Replace("'", "''") + "'";

                        }
                        // Each of the three tables is reloaded for this batch's codes only, so a
                        // batch cannot see product or kardex rows loaded for a different batch.
                        dtarticulos = adRecepcion.sacarArticulos(compania, codigosArticulos);
                        myLog.WriteEntry("Dev:sacarArticulos", System.Diagnostics.EventLogEntryType.Warning);
                        dtkardexart = adRecepcion.SacarKardexArt(codigosArticulos, oficina, idbodega, compania, sucursal);
                        myLog.WriteEntry("Dev:SacarKardexArt", System.Diagnostics.EventLogEntryType.Warning);
                        dtbodegaproducto = adRecepcion.sacarBodegaProducto(compania, sucursal, oficina, idbodega, codigosArticulos);
                        myLog.WriteEntry("Dev:sacarBodegaProducto", System.Diagnostics.EventLogEntryType.Warning);

                    }
                    else if (dtArticulosUnido == null)
                    {
                        // Loads every product of the company rather than a code list. Later
                        // batches of an initial load skip this branch and keep working on the same
                        // three tables.
                        dtarticulos = adRecepcion.SacarArticulosB(compania);
                        myLog.WriteEntry("Dev1:sacarArticulos", System.Diagnostics.EventLogEntryType.Warning);
                        dtkardexart = adRecepcion.SacarKardexArt("''", oficina, idbodega, compania, sucursal);
                        myLog.WriteEntry("Dev1:SacarKardexArt", System.Diagnostics.EventLogEntryType.Warning);
                        // At this point codigosArticulos still holds "''" from the reset above, because
                        // this branch does not rebuild the list.
                        dtbodegaproducto = adRecepcion.sacarBodegaProducto(compania, sucursal, oficina, idbodega, codigosArticulos);
                        myLog.WriteEntry("Dev1:sacarBodegaProducto", System.Diagnostics.EventLogEntryType.Warning);
                    }
                    // Only the schema is copied here. Rows are added by the Merge calls at the end
                    // of each batch.
                    if (dtArticulosUnido == null) {
                        dtArticulosUnido = dtarticulos.Clone();
                        dtBodegaProductoUnido = dtbodegaproducto.Clone();
                    }
                    #endregion

                    #region Recorrido
                    for (int i = 0; i < dtkardex.Rows.Count; i++)
                    {     

                        // Lines whose tipo_mov is "Y" are left untouched. They are still merged
                        // into the result below.
                        DataRow pos = dtkardex.Rows[i];
                        //Mueve Existencias                       
                        if (!pos["tipo_mov"].ToString().Equals("Y"))
                        {
                            // A failed lookup sets error and returns null. moverexistenciafarm
                            // then matches no case, and valorizarcosto fails on the null and logs.
                            string naturaleza = vertipo(pos["tipo_mov"].ToString());
                            long total = 0;
                            // Stock must move before cost: valorizarcosto uses the returned total
                            // as the resulting quantity, and it reads the kardex row after
                            // moverexistenciafarm has updated cantidad_total.
                            total = moverexistenciafarm(pos["codigo_producto"].ToString(), pos["cantidad"].ToString(), naturaleza, cargarini);
                            myLog.WriteEntry("Dev:moverexistenciafarm", System.Diagnostics.EventLogEntryType.Warning);
                            //Mueve Costo
                                valorizarcosto(dtkardex, total, pos, afectacosto(pos["tipo_mov"].ToString()), naturaleza,dtCabMovInvent);
                            myLog.WriteEntry("Dev:valorizarcosto", System.Diagnostics.EventLogEntryType.Warning);
                        }
                   }
                    #endregion
                 // Each batch's rows are copied and merged. dtkardex, dtarticulos and
                 // dtbodegaproducto are replaced in the next batch, except on an initial load,
                 // where the same loaded tables carry every batch and replace the earlier merge.
                 dtKardexUnido.Merge(dtkardex.Copy());
                 // On an initial load, every batch works on the same tables, so the merged copies
                 // are emptied and refilled. After the last batch they therefore hold one copy of
                 // each row.
                 if (cargarini) {
                     dtArticulosUnido.Clear();
                     dtBodegaProductoUnido.Clear();
                 }
                  dtArticulosUnido.Merge(dtarticulos.Copy());
                  dtBodegaProductoUnido.Merge(dtbodegaproducto.Copy()); 
                     myLog = new System.Diagnostics.EventLog();
                     exists = System.Diagnostics.EventLog.SourceExists("kar");
                     if (!exists)
                         System.Diagnostics.EventLog.CreateEventSource("kar", "Application");
                     myLog.Source = "kar";
                     myLog.WriteEntry("Kardex merge=" + dtkardex.Rows.Count, System.Diagnostics.EventLogEntryType.Warning);

                }
                // The ref parameter is replaced with the merged detail lines. dtkardexart is not
                // merged and still holds the last batch's kardex rows.
                dtkardex = dtKardexUnido.Copy();
                dtarticulos = dtArticulosUnido.Copy();
                dtbodegaproducto = dtBodegaProductoUnido.Copy();

                myLog = new System.Diagnostics.EventLog();
                exists = System.Diagnostics.EventLog.SourceExists("kar");
                if (!exists)
                    System.Diagnostics.EventLog.CreateEventSource("kar", "Application");
                myLog.Source = "kar";
                myLog.WriteEntry("Kardex final=" + dtkardex.Rows.Count, System.Diagnostics.EventLogEntryType.Warning);

            }
            catch (Exception ex) {
                // Only the exception message is logged here. Setting error makes TablasKardex
                // return null after it has written the header amounts.
                myLog = new System.Diagnostics.EventLog();
                exists = System.Diagnostics.EventLog.SourceExists("kar");
                if (!exists)
                    System.Diagnostics.EventLog.CreateEventSource("kar", "Application");
                myLog.Source = "kar";
                myLog.WriteEntry("Kardex exception=" + ex.Message, System.Diagnostics.EventLogEntryType.Warning);
                error = true;
            }
        }

          
        /// <summary>
        /// Returns the trimmed naturaleza of the first movement type that matches tipo. If there is
        /// no match, Rows[0] throws, and the method logs, sets error and returns null.
        /// </summary>
        private string vertipo(string tipo)
        {
            try
            {                            
                DataView dw = new DataView(dtmovimientos);                       
                dw.RowFilter = "tipo_mov='" + tipo + "'";
                DataTable dt = dw.ToTable();

                return dt.Rows[0]["naturaleza"].ToString().Trim();
            }
            catch (Exception ex) {
                System.Diagnostics.EventLog myLog = new System.Diagnostics.EventLog();
                if (!System.Diagnostics.EventLog.SourceExists("PUNTOVENTA"))                    
                    System.Diagnostics.EventLog.CreateEventSource("PUNTOVENTA", "Application");
                myLog.Source = "PUNTOVENTA";
                myLog.WriteEntry("Kardex" + ex.Message + " Kardex Funcion Ver Tipo", System.Diagnostics.EventLogEntryType.Warning);
                error = true;
                return null;
            }
        }
          
        /// <summary>
        /// Same lookup as vertipo, but on afecta_costo. On failure it returns false and sets error.
        /// </summary>
        private bool afectacosto(string tipo)
        {
            try
            {                            
                DataView dw = new DataView(dtmovimientos);
                dw.RowFilter = "tipo_mov='" + tipo + "'";
                DataTable dt = dw.ToTable();

                // The value is not trimmed before the comparison, so only exactly "N" gives false.
                // Every other value means the line affects cost.
                return dt.Rows[0]["afecta_costo"].ToString().Equals("N")? false:true;
            }
            catch (Exception ex) {
                System.Diagnostics.EventLog myLog = new System.Diagnostics.EventLog();
                if (!System.Diagnostics.EventLog.SourceExists("PUNTOVENTA"))
                    System.Diagnostics.EventLog.CreateEventSource("PUNTOVENTA", "Application");
                myLog.Source = "PUNTOVENTA";
                myLog.WriteEntry("Kardex" + ex.Message + " Kardex Funcion Afecta Costo", System.Diagnostics.EventLogEntryType.Warning);
                error = true;
                return false;
            }
        }
          
        /// <summary>
        /// Has no handler of its own. A tipo with no match throws from Rows[0], and
        /// valorizarcosto's catch logs it and sets error. The value is trimmed and compared with
        /// "K" and "M" by the caller.
        /// </summary>
        private string tipodecosto(string tipo)
        {
             DataView dw = new DataView(dtmovimientos);
                
             dw.RowFilter = "tipo_mov='" + tipo + "'";
             DataTable dt = dw.ToTable();

             return dt.Rows[0]["tipo_costo"].ToString().Trim();
        }
        
        /// <summary>
        /// Queries kardex rows for one quoted product code and returns the costo_unitario of the
        /// last row returned. If no row comes back, it returns an empty string.
        /// </summary>
        private string valorkardex(string articulo)
        {
            // This local variable hides the field of the same name, so this query never replaces
            // the batch's kardex table.
            DataTable dtkardexart;
            try
            {
                
                dtkardexart = adRecepcion.SacarKardexArt(articulo,oficina,idbodega,compania,sucursal);  
                if (dtkardexart.Rows.Count != 0)
                {
                    // The last row's cost is taken, so the result depends on the order in which
                    // the data layer returns the rows.
                    return dtkardexart.Rows[dtkardexart.Rows.Count-1]["costo_unitario"].ToString();                    
                }
                else return "";
            }
            catch (Exception ex)
            {
                System.Diagnostics.EventLog myLog = new System.Diagnostics.EventLog();
                if (!System.Diagnostics.EventLog.SourceExists("PUNTOVENTA"))
                    System.Diagnostics.EventLog.CreateEventSource("PUNTOVENTA", "Application");
                myLog.Source = "PUNTOVENTA";
                myLog.WriteEntry("Kardex" + ex.Message + " Kardex Funcion ValorKardex", System.Diagnostics.EventLogEntryType.Warning);
                error = true;
                return null;
            }           
        }
                
        /// <summary>
        /// Sets precio, costo_inv, entero, fraccion, cantidad_total, costo_total and costo_unitario
        /// on the line pos, updates the running header totals, and writes the new cost back to the
        /// kardex row and to the product's ppp. total is the quantity that moverexistenciafarm
        /// returned for this line, and eos is its nature.
        /// </summary>
        private void valorizarcosto(DataTable dtKardex,long total, DataRow pos, bool afect, string eos,DataTable dtCabMovInvent)
        {
            string log = "";            
            string log2 = "";            
            try
            {                
                string codigo_producto = pos["codigo_producto"].ToString().Trim();              
                // cantidad must be integer text here. A decimal value throws, and the catch sets
                // error.
                int cantidad = int.Parse(pos["cantidad"].ToString());            
                string precio = pos["precio"].ToString();
                string costo_inv = pos["costo_inv"].ToString();                            
                // The product is found by codigo alone, so the first match wins if the loaded
                // table holds that code for more than one company. A product that was not loaded
                // makes Rows[0] throw.
                DataView dw = new DataView(dtarticulos);
                dw.RowFilter = "codigo='" + codigo_producto + "'";
                DataTable dt = dw.ToTable();
                log = "S1";
                // valor_pos is converted with Convert.ToInt64 wherever it is used, so it must be
                // integer text. A zero value makes the divisions by it throw.
                string valpos = dt.Rows[0]["valor_pos"].ToString();                
                //--------------------------------------------------------
                // busca precio y costo si llegan cero
                //--------------------------------------------------------
                if (decimal.Parse(precio) <= decimal.Parse("1") / 100 || decimal.Parse(costo_inv) <= decimal.Parse("1") / 100)
                {
                    // Reached when price or costo_inv is 0.01 or less. For example, in pharmacy
                    // mode with PPP 12.00 and valor_pos 30, the price is 0.4, and for cantidad 15
                    // costo_inv becomes 6.0.
                    if (farmacia) 
                        precio = (Math.Round(decimal.Parse(dt.Rows[0]["PPP"].ToString()) / Convert.ToInt64(valpos), 4)).ToString();
                    else
                        precio = dt.Rows[0]["PPP"].ToString();
                    pos["precio"] = Math.Round(decimal.Parse(precio), 4);
                    int canti = int.Parse(pos["cantidad"].ToString());
                    pos["costo_inv"] = (canti * decimal.Parse(precio));
                    costo_inv = pos["costo_inv"].ToString();
                }

                log = "S2";
                // Kardex pricing. If there is no kardex row, or its cost cannot be parsed, the
                // price falls back to PPP, divided by valor_pos in pharmacy mode.
                if ((tipodecosto(pos["tipo_mov"].ToString()).Equals("K")))
                {
                    string precioKardex = "";
                    try
                    {
                        // Both failures of valorkardex end up in the catch. An empty result makes
                        // decimal.Parse throw a FormatException, and a null result throws an
                        // ArgumentNullException. In the null case valorkardex has already set
                        // error.
                        precioKardex = Math.Round(decimal.Parse(valorkardex("'" + codigo_producto.Replace("'", "''") + "'")), 4).ToString();
                    }
                    catch
                    {
                        precioKardex = "";
                    }

                    log = precioKardex;
                    if (!precioKardex.Equals(""))
                        precio = precioKardex;
                    else if (farmacia)
                        precio = (Math.Round(decimal.Parse(dt.Rows[0]["PPP"].ToString()) / Convert.ToInt64(valpos), 4)).ToString();
                    else
                        precio = dt.Rows[0]["PPP"].ToString();
                    pos["precio"] = Math.Round(decimal.Parse(precio), 4);
                    int canti = int.Parse(pos["cantidad"].ToString());
                    pos["costo_inv"] = (canti * decimal.Parse(precio));
                    costo_inv = pos["costo_inv"].ToString();
                }
                //----------------------------------------------------------------------


                decimal costoUnitario = 0;
                log = "S3";
                // For this cost type the price always comes from PPP, whatever price the line
                // carried and whatever the branches above set.
                if ((tipodecosto(pos["tipo_mov"].ToString()).Equals("M")))// o sea es promedio
                {//si es PPP se tiene que sacar del articulo/bodegaproducto
                    if (farmacia)
                        precio = (Math.Round(decimal.Parse(dt.Rows[0]["PPP"].ToString()) / Convert.ToInt64(valpos), 4)).ToString();                                        
                    else
                        precio = dt.Rows[0]["PPP"].ToString();
                    pos["precio"] = Math.Round(decimal.Parse(precio), 4);
                    int canti = int.Parse(pos["cantidad"].ToString());
                    pos["costo_inv"] = (canti * decimal.Parse(precio));
                    costo_inv = pos["costo_inv"].ToString();
                }
                
                // From here on, the unit value of the line is whichever price the branches above
                // left in precio.
                decimal precio_venta = decimal.Parse(precio);//precio o costo por unidad venta
                //---------------------------------------------------------
                
                decimal precio_compra = 0;
                log = "S4";
                if (farmacia)                                    
                    precio_compra = Math.Round(decimal.Parse(dt.Rows[0]["PPP"].ToString()) / Convert.ToInt64(valpos), 4);                    
                else                    
                    precio_compra = decimal.Parse(dt.Rows[0]["PPP"].ToString());
                                    
                //------------------------------------------------------

                //-------------------------------------------------------
                // selecciona articulo de la tabla kardex_art
                log = "S5";
                // An empty fil means the product has no kardex row yet. Setting the key on the
                // next line throws if the kardex table holds duplicate codes, and the catch then
                // sets error.
                DataRow[] fil = dtkardexart.Select("codigo_producto='" + codigo_producto + "'");
                dtkardexart.PrimaryKey = new DataColumn[]{dtkardexart.Columns["codigo_producto"]};                
                DataRow drKardexArt = dtkardexart.Rows.Find(codigo_producto);
                //-------------------------------------------------------
                if (farmacia)
                {
                    // Long division splits the quantity into whole packages and remaining units.
                    // For example, total 75 with valor_pos 30 gives entero 2 and fraccion 15, and
                    // total -75 gives -2 and -15.
                    pos["entero"] = (total / Convert.ToInt64(valpos));
                    pos["fraccion"] = (total - (total / Convert.ToInt64(valpos) * Convert.ToInt64(valpos)));
                }
                else
                {
                    // Without pharmacy mode, fraccion is not written.
                    pos["entero"] = total;
                }
                log = "S6";
                log2 = "";
                //si es primera vez que ingresa el articulo en la tabla
                //kardex articulo
                if (fil.Length == 0)
                {
                    log2 = "S";
                    // First kardex entry: the stock is valued at the line's unit price. For
                    // example, total 10 at 2.5 gives costo_total 25 and costo_unitario 2.5.
                    pos["cantidad_total"] = total;
                    costoUnitario = precio_venta;
                    pos["costo_total"] = (total * precio_venta);
                    pos["costo_unitario"] = precio_venta;
                    // Only the nature "I" adds to montotmas. Every other nature adds to montotmen.
                    if (eos.Equals("I"))
                    {
                        montotmas += Convert.ToDecimal(pos["costo_inv"]);
                    }
                    else
                        montotmen += Convert.ToDecimal(pos["costo_inv"]);                        
                }
                else//si NO es primera vez que ingresa el articulo en la tabla
                {//kardex articulo
                    log2 = "S1";
                    decimal costo_art_Act = Convert.ToDecimal(drKardexArt["costo_total"]);//costo anterior
                    if (precio_venta == 0)
                        precio_venta = Convert.ToDecimal(drKardexArt["costo_unitario"]);

                    pos["cantidad_total"] = total;
                    long cantiAct = long.Parse(pos["cantidad_total"].ToString());
                    // The previous quantity is rebuilt from entero and fraccion as entero times
                    // valor_pos plus fraccion. For example, entero 2, fraccion 15 and valor_pos 30
                    // give 75.
                    long cantiKardex = Convert.ToInt64(drKardexArt["entero"]) * Convert.ToInt64(valpos) + Convert.ToInt64(drKardexArt["fraccion"]);
                    decimal costoiinv = decimal.Parse(pos["costo_inv"].ToString());
                    long canti = long.Parse(pos["cantidad"].ToString());
                    if (eos.Equals("I"))
                    {
                        montotmas += Convert.ToDecimal(pos["costo_inv"]);
                        // The entry's value is added to the previous total cost, and the result
                        // becomes both the line's and the kardex row's new costo_total.
                        pos["costo_total"] = (Convert.ToDecimal(pos["costo_inv"]) + costo_art_Act);
                        if ((cantiKardex < 0) && (cantiAct > 0))
                        {
                            log = "S7";
                            // Used when the previous stock was negative and the result is
                            // positive. For example, 10 units at 2.00 with a previous cost of -6
                            // and a previous quantity of -3 give (20 + 6) / (10 + 3) = 2.0.
                            costoUnitario = (canti * precio_venta + Math.Abs(costo_art_Act)) / (canti + Math.Abs(cantiKardex));
                        }
                        else
                        {
                            if (!(total == 0))
                            {
                                log = "S8";
                                // The new average is the resulting total cost over the resulting
                                // quantity.
                                costoUnitario = Convert.ToDecimal(pos["costo_total"]) / total;
                            }
                            else
                            {
                                // A resulting quantity of zero would make the division undefined,
                                // so the line's price is used instead.
                                costoUnitario = precio_venta;
                            }
                        }
                    }
                    else {
                        montotmen += Convert.ToDecimal(pos["costo_inv"]);
                        // An exit removes its own value from the previous total, and its unit cost
                        // is the line's own cost per unit. For example, costo_inv 40 over cantidad
                        // 8 gives 5. A cantidad of 0 with a nonzero total throws, and the catch
                        // sets error.
                        pos["costo_total"] = (costo_art_Act - Convert.ToDecimal(pos["costo_inv"]));
                        if (!(total == 0))
                        {
                            log = "S9" + canti;
                            costoUnitario = costoiinv / canti;
                        }
                        else {
                            costoUnitario = precio_venta;
                        }
                    }
                    // Writing the cost back to the kardex row lets a later line of the same
                    // product in this batch start from it.
                    drKardexArt["costo_total"] = pos["costo_total"];
                    // The absolute value is stored, so the unit cost is never negative on this
                    // path. The afect branch below overwrites it with the signed costoUnitario.
                    pos["costo_unitario"] = Math.Abs(costoUnitario);
                }

                if (afect)
                {
                    // When the type affects cost, the product's ppp is updated from the unit cost.
                    // A later line of the same product then reads that new PPP from dtarticulos.
                    pos["costo_unitario"] = costoUnitario;
                    //++++++++++++++++++++++++++++++++
                    dtarticulos.PrimaryKey = new DataColumn[] { dtarticulos.Columns["compania"], dtarticulos.Columns["codigo"]};
               
                    // Unlike the lookup above, this one matches the company and the code.
                    DataRow fila = dtarticulos.Rows.Find(new object[] { compania, codigo_producto});
                    //++++++++++++++++++++++++++++++++++++++++
                    if (fila != null)
                    {
                        if (farmacia)
                            fila["ppp"] = (Math.Abs(costoUnitario) * Convert.ToInt64(valpos));
                        else
                            fila["ppp"] = Math.Abs(costoUnitario);
                        fila["fecha_mod_precios"] = DateTime.Now;
                    }
                }
            }
            catch(Exception ex)            
            {
                System.Diagnostics.EventLog myLog = new System.Diagnostics.EventLog();
                if (!System.Diagnostics.EventLog.SourceExists("PUNTOVENTA"))
                    System.Diagnostics.EventLog.CreateEventSource("PUNTOVENTA", "Application");
                myLog.Source = "PUNTOVENTA";
                // log and log2 carry the step markers, or the kardex price, reached before the
                // failure. They show where in the method the exception came from.
                myLog.WriteEntry("Kardex" + ex.Message + log + "--" + log2 + " Kardex Funcion valorizarcosto", System.Diagnostics.EventLogEntryType.Warning);
                error = true;
            }
        }


        /// <summary>
        /// Returns costInvTota divided by cantitot when costoinv is nonzero, and 0 otherwise. The
        /// other parameters do not affect the result, and a cantitot of zero with a nonzero
        /// costoinv throws.
        /// </summary>
        private decimal ingresarAjusteCosto(DataTable dtKardex, DataRow fil,decimal costoinv,long cantitot,decimal costInvTota,decimal entero,decimal fraccion,DataTable dtCabMovInvent)
        {

            if(costoinv!=0){                
                return (costInvTota/cantitot); 
            }
            return 0;
        }
        //-------------------------------------------------
        //---   MUEVE EXISTENCIAS DE ARTICULOS    ---------
        //-------------------------------------------------
        private long moverexistenciafarm(string articulo, string cantidad, string eos, bool cargarini)
        {
            // Runs two passes, one over dtarticulos and one over dtbodegaproducto. It updates
            // existencias on each row found and returns the line's resulting quantity. Exceptions
            // are not caught here, so they end moverkardex's run.
            long total = 0;
            DataTable tabla = null;
            DataColumn[] dataColums = null;
            // total is declared outside the loop, so a pass that does not assign it keeps the
            // value from the previous pass.
            for (int x = 0; x < 2; x++)
            {
                if (x == 0)
                {
                    tabla = dtarticulos;
                    dataColums = new DataColumn[2];                    
                }
                else
                {
                    tabla = dtbodegaproducto;
                    dataColums = new DataColumn[3];
                    // Key order is compania, codigo, idbodega. It matches the order of values
                    // passed to Find below.
                    dataColums[2] = tabla.Columns["idbodega"];
                }
                dataColums[0] = tabla.Columns["compania"];
                dataColums[1] = tabla.Columns["codigo"];
                tabla.PrimaryKey = dataColums;
                DataRow fil = null;
                if (dataColums.Length == 2)                                        
                    fil = tabla.Rows.Find(new object[] {compania, articulo });
                else
                    fil = tabla.Rows.Find(new object[] {compania, articulo, idbodega });
                
                //Si NO es la primera vez que tiene el articulo                
                if (fil != null)
                {
                    long cantidadL = long.Parse(cantidad);
                    long cantiactual = 0;                   
                    // The kardex table is keyed by product code on every call. This throws if it
                    // holds the same code twice.
                    dtkardexart.PrimaryKey = new DataColumn[] { dtkardexart.Columns["codigo_producto"]};

                    DataRow drKardexArt = dtkardexart.Rows.Find(articulo);
                    if (drKardexArt != null)
                    {
                        // Without a kardex row the current quantity counts as 0. For example, an
                        // entry of 5 then gives a total of 5.
                        cantiactual = Convert.ToInt64(drKardexArt["cantidad_total"]);                        
                    }
                    // On an initial load the quantity replaces the stock instead of being added to
                    // it.
                    if (cargarini) {
                        total = cantidadL;
                        fil["existencias"] = cantidadL;
                    }
                    else {
                        // Both passes read the same cantidad_total, because it is written only in
                        // the second pass. For example, with a kardex quantity of 20, an entry of
                        // 5 gives 25 in both passes and raises existencias by 5 in each table. A
                        // nature other than "I" or "E" leaves both total and existencias
                        // unchanged.
                        switch (eos) {
                            case "I":
                                total = cantidadL + cantiactual;
                                fil["existencias"] = (Convert.ToInt64(fil["existencias"]) + cantidadL);
                                break;
                            case "E":
                                total = cantiactual - cantidadL;
                                fil["existencias"] = (Convert.ToInt64(fil["existencias"]) - cantidadL);
                                break;
                        }
                    }
                    if (drKardexArt != null)
                    {
                        // Only the warehouse pass stores the total, so the next line of this
                        // product starts from it, for example 25 after the entry above.
                        if (dataColums.Length == 3)
                            drKardexArt["cantidad_total"] = total;
                    }
                }
                else//Si es la primera vez que tiene el articulo
                {                    
                    // Only the product pass sets a starting total. An exit of 4 gives -4. If the
                    // product row exists but the warehouse row does not, the total from the
                    // product pass is returned and the kardex row is not updated.
                    if (dataColums.Length != 3)
                    {
                        switch (eos)
                        {
                            case "I":
                                total = long.Parse(cantidad);
                                break;
                            case "E":
                                total = long.Parse(cantidad) * (-1);
                                break;
                        }
                    }
                }
            }
            return total;
        }

        #region FUNCIONES DE MOVIMIENTOS
        /// <summary>
        /// Pass-through to the data layer. It is the same query that moverkardex uses to load the
        /// movement types.
        /// </summary>
        public DataTable sacarMovimientos(string tipo_movimiento)
        {
            return adRecepcion.sacarMovimientos(tipo_movimiento);
        }
        #endregion        
        /// <summary>
        /// Pass-through to the data layer. Its result is not stored in the dtkardexart field.
        /// </summary>
        public DataTable SacarKardexArt(string articulos, string oficina, string idbodega, string compania, string sucursal)
        {
            return adRecepcion.SacarKardexArt(articulos, oficina, idbodega, compania,sucursal);
        }
        /// <summary>
        /// Pass-through to the data layer for the given location.
        /// </summary>
        public long SacarSecuenciaMovInvent(string compania, string sucursal, string oficina, string idbodega)
        {
            return adRecepcion.SacarSecuenciaMovInvent(compania, sucursal, oficina, idbodega);
        }
        /// <summary>
        /// Pass-through to the data layer for the given location and movement type.
        /// </summary>
        public long SacarNumMaestroMovInvent(string compania, string sucursal, string oficina, string idbodega, string tipomov)
        {
            return adRecepcion.SacarNumMaestroMovInvent(compania, sucursal, oficina, idbodega,tipomov);
        }
    }
}
