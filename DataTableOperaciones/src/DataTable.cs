/*
 * Evaluates a SUM, COUNT, MAX or MIN expression over a filtered copy of a DataTable, either as one
 * value or grouped by key columns; SUM may also combine two columns with one arithmetic operator.
 * The two public entry points parse the expression text and store the table copy, row filter and
 * grouping columns in static fields. They then dispatch by function name to helpers that read
 * those fields. Single values come from a row loop for SUM and from DataTable.Compute for the
 * others. Grouped results sort on the key columns, walk the sorted rows one contiguous group at a
 * time and emit one RESULTADO row per group.
 */
using System;
using System.Linq;
using System.Data;

namespace DataTableOperaciones
{
    /// <summary>
    /// All methods are static and pass state through the fields below, so a public call must set
    /// them before any helper runs, and overlapping calls overwrite each other's table, filter and
    /// grouping.
    /// </summary>
    public static class DataTable
    {
         /// <summary>
         /// Working copy of the caller's table, replaced by each public call; helpers set its
         /// DefaultView.RowFilter, so the caller's own table view is left as it was.
         /// </summary>
         static System.Data.DataTable DTAUX = new System.Data.DataTable();
        /// <summary>
        /// Row filter expression, used both as DefaultView.RowFilter and as the filter argument of
        /// Compute.
        /// </summary>
        static string Filtro;
        /// <summary>
        /// Comma-separated key column list; it serves whole as the DefaultView sort expression and,
        /// split on commas without trimming, as the list of key columns.
        /// </summary>
        static string strGroupBy;
        /// <summary>
        /// Parses an expression such as "SUM(A)", "MAX(A)" or "SUM(A*B)" and returns the scalar
        /// result. Invalid text or unknown columns throw; everything else is delegated to
        /// CalcularOperacion.
        /// </summary>
        public static object Operaciones(System.Data.DataTable dtProceso, string operacion, string filtro)
        {
            // Copy() gives the helpers a table whose view settings can be changed freely.
            DTAUX = dtProceso.Copy();
            Filtro = filtro;
            int startChar, endChar, longitud, posOperador;
            string col2;
            string col1;            
            string strFuncion = "";
            string strOperadores = "";
            string col;
            // All parsing works on the uppercased text, so the column names extracted below are
            // uppercase versions of what the caller wrote.
            string norm_operacion = operacion.ToUpper();

            // These are substring tests anywhere in the text, not only at the start, so a function
            // name inside a column name also passes.
            if(norm_operacion.IndexOf("SUM")!=-1 || norm_operacion.IndexOf("COUNT")!=-1 || norm_operacion.IndexOf("MAX")!=-1 || norm_operacion.IndexOf("MIN")!=-1)
            {
                // Each later line overwrites the earlier ones, so when several names occur the
                // precedence is MIN, then MAX, then COUNT, then SUM; "SUM(MINIMO)" is treated as
                // MIN.
                strFuncion = norm_operacion.IndexOf("SUM") != -1 ? "SUM" : strFuncion;
                strFuncion = norm_operacion.IndexOf("COUNT") != -1 ? "COUNT" : strFuncion;
                strFuncion = norm_operacion.IndexOf("MAX") != -1 ? "MAX" : strFuncion;
                strFuncion = norm_operacion.IndexOf("MIN") != -1? "MIN" : strFuncion;            
                    
                 // Only the first "(" and the first ")" are used. Without them, for "SUM A", both
                 // are -1, longitud is 0 and Substring(0, -1) throws ArgumentOutOfRangeException.
                 startChar = norm_operacion.IndexOf("(");
                 endChar = norm_operacion.IndexOf(")");
                 longitud = endChar - startChar;
                 // For "SUM(A*B)": startChar 3, endChar 7, longitud 4, so Substring(4, 3) gives "A*B".
                 col = norm_operacion.Substring(startChar + 1, longitud - 1);

                 // Only one operator is kept, with the same last-wins order: "-" beats "+", which
                 // beats "/", which beats "*". "A*B-C" is therefore treated as a "-" expression.
                 strOperadores = col.IndexOf("*") != -1 ? "*" : strOperadores;
                 strOperadores = col.IndexOf("/") != -1 ? "/" : strOperadores;
                 strOperadores = col.IndexOf("+") != -1 ? "+" : strOperadores;
                 strOperadores = col.IndexOf("-") != -1 ? "-" : strOperadores;
                 
                 // Only SUM evaluates a two-column expression; MAX, MIN and COUNT take the whole
                 // argument as the column name, even when it contains an operator.
                 if (!strOperadores.Equals("") && strFuncion.Equals("SUM"))
                {
                    // The operator is searched in the whole expression, not just the argument. For
                    // "SUM(A*B)", posOperador is 5.
                    posOperador = norm_operacion.IndexOf(strOperadores);
                    longitud = posOperador - startChar;
                    // Continuing "SUM(A*B)": longitud 2 gives col1 = Substring(4, 1) = "A", and longitud 2
                    // gives col2 = Substring(6, 1) = "B".
                    col1 = norm_operacion.Substring(startChar + 1, longitud - 1);

                    longitud = endChar - posOperador;
                    col2 = norm_operacion.Substring(posOperador + 1, longitud - 1);

                    // Both operands must be existing columns of the copied table; otherwise the
                    // exception message names the first one that is missing.
                    if (DTAUX.Columns.IndexOf(col1) != -1)
                    {
                        if (DTAUX.Columns.IndexOf(col2) != -1)
                        {
                             return  CalcularOperacion(strFuncion,strOperadores, col1, col2);
                        }
                        else
                        {
                            throw new Exception("Not valid column " + col2 + "...");
                        }
                    }
                    else throw new Exception("Not valid column " + col1 + "...");
                }
                else
                {
                    // Reached by SUM without an operator and by every other function. The operator
                    // string is still passed on, but only SUM reads it.
                    if (!strFuncion.Equals(""))
                    {
                        col1 = col;
                        return CalcularOperacion(strFuncion, strOperadores, col1, null);
                    }
                    else
                    {
                        throw new Exception("Not valid Operator...");
                    }
                }

            }
            else
            {
                throw new Exception("Not valid Operation...");
            }

        }

        /// <summary>
        /// Filters the working copy, then adds up Col1, or Col1 combined with Col2 per row, into a
        /// decimal. A filter with no matching rows returns 0.
        /// </summary>
        static object SUM(string Operador, string Col1, string Col2)
        {
            decimal retValue = 0;

            // Setting RowFilter and then calling ToTable yields a new table that holds only the
            // rows passing Filtro.
            DTAUX.DefaultView.RowFilter = Filtro;
            System.Data.DataTable dtAux = DTAUX.DefaultView.ToTable();

            switch (Operador)
            {
                // An empty operator means a plain column sum. A DBNull cell makes
                // Convert.ToDecimal throw InvalidCastException.
                case "":
                    foreach (DataRow dr in dtAux.Rows)
	                {
                        retValue = retValue +  Convert.ToDecimal(dr[Col1]);
	                }                    
                    break;
                case "+":
                    foreach (DataRow dr in dtAux.Rows)
                    {
                        // Each row contributes (Col1 + Col2); for rows (2, 3) and (4, 5) the
                        // result is 5 + 9 = 14.
                        retValue = retValue + (Convert.ToDecimal(dr[Col1]) + Convert.ToDecimal(dr[Col2]));
                    } 
                    break;
                case "-":
                    foreach (DataRow dr in dtAux.Rows)
                    {
                        retValue = retValue + (Convert.ToDecimal(dr[Col1]) - Convert.ToDecimal(dr[Col2]));
                    }  
                    break;
                case "*":
                    foreach (DataRow dr in dtAux.Rows)
                    {
                        retValue = retValue + (Convert.ToDecimal(dr[Col1]) * Convert.ToDecimal(dr[Col2]));
                    }                   
                    break;
                // The division happens per row before summing; for rows (6, 3) and (1, 4) the
                // result is 2 + 0.25 = 2.25. A zero in Col2 throws DivideByZeroException.
                case "/":
                    foreach (DataRow dr in dtAux.Rows)
                    {
                        retValue = retValue + (Convert.ToDecimal(dr[Col1]) / Convert.ToDecimal(dr[Col2]));
                    }                                        
                    break;
            }

            // Boxed as decimal, so callers receive an object whose runtime type is decimal.
            return retValue;
        }

        /// <summary>
        /// Compute applies the aggregate and Filtro directly to the working copy; the operator
        /// argument is not used.
        /// </summary>
        static object MAX(string Operador, string Col1)
        {
            return DTAUX.Compute("max(" + Col1 + ")",Filtro);
        }

        static object MIN(string Operador, string Col1)
        {
            return DTAUX.Compute("min(" + Col1 + ")",Filtro);
        }

        static object COUNT(string Operador, string Col1)
        {
            return DTAUX.Compute("count(" + Col1 + ")",Filtro);
        }

        /// <summary>
        /// Maps the function name to its helper. Only SUM receives Col2.
        /// </summary>
        static object CalcularOperacion(string tipo, string Operador, string Col1, string Col2)
        {
            object retValue = null;

            switch (tipo)
            {
                case "SUM":
                    retValue = SUM(Operador, Col1, Col2);
                    break;
                case "MAX":
                    retValue = MAX(Operador, Col1);
                    break;
                case "MIN":
                    retValue = MIN(Operador, Col1);
                    break;
                case "COUNT":
                    retValue = COUNT(Operador, Col1);
                    break;            
            }
            return retValue;
        }

        /// <summary>
        /// Same parsing as Operaciones, but the result is a table with one row per distinct
        /// combination of the comma-separated GroupBy columns, holding RESULTADO and the key
        /// values.
        /// </summary>
        public static System.Data.DataTable GroupBy(System.Data.DataTable dtProceso, string operacion, string filtro, string GroupBy)
        {
            DTAUX = dtProceso.Copy();
            Filtro = filtro;
            // Must be stored before dispatch, because every grouped helper splits and sorts by
            // this field.
            strGroupBy = GroupBy;
            int startChar, endChar, longitud, posOperador;
            string col2;
            string col1;
            string strFuncion = "";
            string strOperadores = "";
            string col;
            string norm_operacion = operacion.ToUpper();
                        
            if (norm_operacion.IndexOf("SUM") != -1 || norm_operacion.IndexOf("COUNT") != -1 || norm_operacion.IndexOf("MAX") != -1 || norm_operacion.IndexOf("MIN") != -1)
            {
                strFuncion = norm_operacion.IndexOf("SUM") != -1 ? "SUM" : strFuncion;
                strFuncion = norm_operacion.IndexOf("COUNT") != -1 ? "COUNT" : strFuncion;
                strFuncion = norm_operacion.IndexOf("MAX") != -1 ? "MAX" : strFuncion;
                strFuncion = norm_operacion.IndexOf("MIN") != -1 ? "MIN" : strFuncion;                

                startChar = norm_operacion.IndexOf("(");                
                endChar = norm_operacion.IndexOf(")");
                longitud = endChar - startChar;
                col = norm_operacion.Substring(startChar + 1, longitud - 1);

                strOperadores = col.IndexOf("*") != -1 ? "*" : strOperadores;
                strOperadores = col.IndexOf("/") != -1 ? "/" : strOperadores;
                strOperadores = col.IndexOf("+") != -1 ? "+" : strOperadores;
                strOperadores = col.IndexOf("-") != -1 ? "-" : strOperadores;

                if (!strOperadores.Equals("") && strFuncion.Equals("SUM"))
                {
                    posOperador = norm_operacion.IndexOf(strOperadores);
                    longitud = posOperador - startChar;
                    col1 = norm_operacion.Substring(startChar + 1, longitud - 1);

                    longitud = endChar - posOperador;
                    col2 = norm_operacion.Substring(posOperador + 1, longitud - 1);

                    if (DTAUX.Columns.IndexOf(col1) != -1)
                    {
                        if (DTAUX.Columns.IndexOf(col2) != -1)
                        {
                            // Both columns exist here, so the per-row expression can read Col1 and
                            // Col2.
                            return OperacionGroupBy(strFuncion, strOperadores, col1, col2);
                        }
                        else
                        {
                            return OperacionGroupBy(strFuncion, strOperadores, col1, null);
                        }
                    }
                    else throw new Exception("Not valid column " + col1 + "...");
                }
                else
                {
                    if (!strFuncion.Equals(""))
                    {
                        col1 = col;
                        // As in Operaciones, the whole parenthesised text becomes the column name
                        // for MAX, MIN, COUNT and a SUM without an operator.
                        return OperacionGroupBy(strFuncion, strOperadores, col1, null);
                    }
                    else
                    {
                        throw new Exception("Not valid Operator...");
                    }
                }

            }
            else
            {
                throw new Exception("Not valid Operation...");
            }        
        }

        /// <summary>
        /// Dispatches to the grouped helper for the function; only GroupBySUM receives Col2.
        /// </summary>
        static System.Data.DataTable OperacionGroupBy(string tipo, string Operador, string Col1, string Col2)
        {
            System.Data.DataTable retValue = null;

            switch (tipo)
            {
                case "SUM":
                    retValue = GroupBySUM(Operador, Col1, Col2);
                    break;
                case "MAX":
                    retValue = GroupByMAX(Operador, Col1);
                    break;
                case "MIN":
                    retValue = GroupByMIN(Operador, Col1);
                    break;
                case "COUNT":
                    retValue = GroupByCOUNT(Operador, Col1);
                    break;
            }
            return retValue;
        }

        /// <summary>
        /// Sorts the filtered rows by the key columns and walks the contiguous groups. For each
        /// group it rebuilds an exact-match filter from the first row's keys, sums the per-row
        /// expression and appends a RESULTADO row. All five operator cases differ only in the
        /// per-row arithmetic and in how an empty key is filtered.
        /// </summary>
        static System.Data.DataTable GroupBySUM(string Operador, string Col1, string Col2)
        {
            decimal retValue = 0;

            // Each piece must be an exact column name, because it is used for lookups and filter
            // text as is.
            string[] strColumns = strGroupBy.Split(',');
            System.Data.DataTable dtGrupo = null;
            
            System.Data.DataTable dtResul = new System.Data.DataTable();
            DataRow row = null;

            string subFilter = "";
                        
            
            int skip = 0;

            // Applies the caller's filter first, so groups are formed only from matching rows.
            DTAUX.DefaultView.RowFilter = Filtro;
            System.Data.DataTable dtAux = DTAUX.DefaultView.ToTable();
            
            // With no matching rows, the empty filtered table is returned; it has the source
            // columns, not RESULTADO and the keys.
            if (dtAux.Rows.Count > 0)
            {
                switch (Operador)
                {
                    case "":
                        // Sorting by the key columns places equal keys next to each other; the
                        // loop below depends on each group being one contiguous block.
                        dtAux.DefaultView.Sort = strGroupBy;
                        dtAux = dtAux.DefaultView.ToTable();

                        // The result holds RESULTADO as decimal followed by one column per key;
                        // Columns.Add(name) creates those key columns as string.
                        dtResul.Columns.Add("RESULTADO");
                        dtResul.Columns["RESULTADO"].DataType = typeof(decimal);

                        for (int Col_Num = 0; Col_Num < strColumns.Length; Col_Num++) { dtResul.Columns.Add(strColumns[Col_Num]); }

                        // skip always indexes the first row of the next unprocessed group.
                        while (true)
                        {
                            subFilter = "";
                            // Rows indexes the table's own sorted order, so the RowFilter set on
                            // DefaultView later in the loop does not shift this index.
                            DataRow drAux = dtAux.Rows[skip];

                            for (int Col_Num = 0; Col_Num < strColumns.Length; Col_Num++)
                            {
                                // DBNull.ToString() is "", so null keys and empty-string keys form
                                // one group, matched by an equality test or "is null".
                                if (drAux[strColumns[Col_Num]].ToString().Equals(""))
                                { subFilter = subFilter + "(Convert(" + strColumns[Col_Num] + ", 'System.String') = '" + drAux[strColumns[Col_Num]] + "' or " + strColumns[Col_Num] + " is null) and "; }
                                else
                                { subFilter = subFilter + strColumns[Col_Num] + "= '" + drAux[strColumns[Col_Num]].ToString().Replace("'", "''") + "' and "; }
                            }
                            // Removes the trailing " and " (5 characters). For keys A = "x" and B
                            // empty the filter becomes: A= 'x' and (Convert(B, 'System.String') = '' or B is null).
                            subFilter = subFilter.Substring(0, subFilter.Length - 5);

                            // The view now shows only the current group; ToTable copies those rows
                            // so they can be counted and summed.
                            dtAux.DefaultView.RowFilter = subFilter;
                            dtGrupo = dtAux.DefaultView.ToTable();
                            // Advances past the group. For sorted keys X, X, Y: skip 0 gives group
                            // X of 2 rows and skip becomes 2; Rows[2] is Y, a group of 1, so skip
                            // becomes 3.
                            skip = skip + dtGrupo.Rows.Count;

                            foreach (DataRow dr in dtGrupo.Rows)
                            {
                                // DBNull in Col1 makes Convert.ToDecimal throw
                                // InvalidCastException.
                                retValue = retValue + Convert.ToDecimal(dr[Col1]);
                            }

                            row = dtResul.NewRow();
                            row["RESULTADO"] = retValue;
                            // Reset so that the next group starts its sum from zero.
                            retValue = 0;

                            // Key values come from the group's first row; they are equal for every
                            // row in the group by construction of the filter.
                            for (int Col_Num = 0; Col_Num < strColumns.Length; Col_Num++){ row[strColumns[Col_Num]] = drAux[strColumns[Col_Num]]; }
                            
                            dtResul.Rows.Add(row);
                     
                            // Ends once skip equals the row count, which happens only if each
                            // filter matched exactly the contiguous block that skip stepped over.
                            if (skip == dtAux.Rows.Count) { break; }                              
                        }
                        break;
                    // Same walk as the plain case, summing Col1 + Col2 per row.
                    case "+":
                        dtAux.DefaultView.Sort = strGroupBy;
                        dtAux = dtAux.DefaultView.ToTable();

                        dtResul.Columns.Add("RESULTADO");
                        dtResul.Columns["RESULTADO"].DataType = typeof(decimal);

                        for (int Col_Num = 0; Col_Num < strColumns.Length;Col_Num++) { dtResul.Columns.Add(strColumns[Col_Num]); }

                        while (true)
                        {
                            subFilter = "";
                            DataRow drAux = dtAux.Rows[skip];

                            for (int Col_Num = 0; Col_Num < strColumns.Length; Col_Num++)
                            { 
                                // In these cases the empty-key test compares the column itself
                                // with '' rather than a string conversion of it.
                                if(drAux[strColumns[Col_Num]].ToString().Equals(""))
                                {subFilter = subFilter + "(" + strColumns[Col_Num] + "= '" + drAux[strColumns[Col_Num]] + "' or " + strColumns[Col_Num] + " is null) and "; }
                                else
                                { subFilter = subFilter + strColumns[Col_Num] + "= '" + drAux[strColumns[Col_Num]].ToString().Replace("'", "''") + "' and "; }
                            }
                            subFilter = subFilter.Substring(0, subFilter.Length - 5);

                            dtAux.DefaultView.RowFilter = subFilter;
                            dtGrupo = dtAux.DefaultView.ToTable();
                            skip = skip + dtGrupo.Rows.Count;

                            foreach (DataRow dr in dtGrupo.Rows)
                    {
                        retValue = retValue + (Convert.ToDecimal(dr[Col1]) + Convert.ToDecimal(dr[Col2]));
                    }

                            row = dtResul.NewRow();
                            row["RESULTADO"] = retValue;
                            retValue = 0;

                            for (int Col_Num = 0; Col_Num < strColumns.Length;Col_Num++) { row[strColumns[Col_Num]] = drAux[strColumns[Col_Num]]; }


                            dtResul.Rows.Add(row);
                            if (skip == dtAux.Rows.Count){ break; }                         
                        }

                        break;
                    // Same walk, summing Col1 - Col2 per row.
                    case "-":
                        dtAux.DefaultView.Sort = strGroupBy;
                        dtAux = dtAux.DefaultView.ToTable();

                        dtResul.Columns.Add("RESULTADO");
                        dtResul.Columns["RESULTADO"].DataType = typeof(decimal);

                        for (int Col_Num = 0; Col_Num < strColumns.Length; Col_Num++) { dtResul.Columns.Add(strColumns[Col_Num]); }

                        while (true)
                        {
                            subFilter = "";
                            DataRow drAux = dtAux.Rows[skip];

                            for (int Col_Num = 0; Col_Num < strColumns.Length; Col_Num++)
                    {
                                if (drAux[strColumns[Col_Num]].ToString().Equals(""))
                                { subFilter = subFilter + "(" + strColumns[Col_Num] + "= '" + drAux[strColumns[Col_Num]] + "' or " + strColumns[Col_Num] + " is null) and "; }
                                else
                                { subFilter = subFilter + strColumns[Col_Num] + "= '" + drAux[strColumns[Col_Num]].ToString().Replace("'", "''") + "' and "; }
                            }
                            subFilter = subFilter.Substring(0, subFilter.Length - 5);

                            dtAux.DefaultView.RowFilter = subFilter;
                            dtGrupo = dtAux.DefaultView.ToTable();
                            skip = skip + dtGrupo.Rows.Count;

                            foreach (DataRow dr in dtGrupo.Rows)
                    {
                        retValue = retValue + (Convert.ToDecimal(dr[Col1]) - Convert.ToDecimal(dr[Col2]));
                    }

                            row = dtResul.NewRow();
                            row["RESULTADO"] = retValue;
                            retValue = 0;

                            for (int Col_Num = 0; Col_Num < strColumns.Length; Col_Num++) { row[strColumns[Col_Num]] = drAux[strColumns[Col_Num]]; }

                            dtResul.Rows.Add(row);

                            if (skip == dtAux.Rows.Count) { break; }                            
                        }

                        break;
                    // Same walk, summing Col1 * Col2 per row.
                    case "*":
                        dtAux.DefaultView.Sort = strGroupBy;
                        dtAux = dtAux.DefaultView.ToTable();

                        dtResul.Columns.Add("RESULTADO");
                        dtResul.Columns["RESULTADO"].DataType = typeof(decimal);

                        for (int Col_Num = 0; Col_Num < strColumns.Length; Col_Num++) { dtResul.Columns.Add(strColumns[Col_Num]); }

                        while (true)
                        {
                            subFilter = "";
                            DataRow drAux = dtAux.Rows[skip];

                            for (int Col_Num = 0; Col_Num < strColumns.Length; Col_Num++)
                    {
                                if (drAux[strColumns[Col_Num]].ToString().Equals(""))
                                { subFilter = subFilter + "(" + strColumns[Col_Num] + "= '" + drAux[strColumns[Col_Num]] + "' or " + strColumns[Col_Num] + " is null) and "; }
                                else
                                { subFilter = subFilter + strColumns[Col_Num] + "= '" + drAux[strColumns[Col_Num]].ToString().Replace("'", "''") + "' and "; }
                            }
                            subFilter = subFilter.Substring(0, subFilter.Length - 5);

                            dtAux.DefaultView.RowFilter = subFilter;
                            dtGrupo = dtAux.DefaultView.ToTable();
                            skip = skip + dtGrupo.Rows.Count;

                            foreach (DataRow dr in dtGrupo.Rows)
                    {
                        retValue = retValue + (Convert.ToDecimal(dr[Col1]) * Convert.ToDecimal(dr[Col2]));
                    }

                            row = dtResul.NewRow();
                            row["RESULTADO"] = retValue;
                            retValue = 0;

                            for (int Col_Num = 0; Col_Num < strColumns.Length; Col_Num++) { row[strColumns[Col_Num]] = drAux[strColumns[Col_Num]]; }

                            dtResul.Rows.Add(row);

                            if (skip == dtAux.Rows.Count) { break; }                            
                        }

                        break;
                    // Same walk, summing Col1 / Col2 per row; a zero in Col2 throws
                    // DivideByZeroException.
                    case "/":
                        dtAux.DefaultView.Sort = strGroupBy;
                        dtAux = dtAux.DefaultView.ToTable();

                        dtResul.Columns.Add("RESULTADO");
                        dtResul.Columns["RESULTADO"].DataType = typeof(decimal);

                        for (int Col_Num = 0; Col_Num < strColumns.Length; Col_Num++) { dtResul.Columns.Add(strColumns[Col_Num]); }

                        while (true)
                        {
                            subFilter = "";
                            DataRow drAux = dtAux.Rows[skip];

                            for (int Col_Num = 0; Col_Num < strColumns.Length; Col_Num++)
                    {
                                if (drAux[strColumns[Col_Num]].ToString().Equals(""))
                                { subFilter = subFilter + "(" + strColumns[Col_Num] + "= '" + drAux[strColumns[Col_Num]] + "' or " + strColumns[Col_Num] + " is null) and "; }
                                else
                                { subFilter = subFilter + strColumns[Col_Num] + "= '" + drAux[strColumns[Col_Num]].ToString().Replace("'", "''") + "' and "; }
                            }
                            subFilter = subFilter.Substring(0, subFilter.Length - 5);

                            dtAux.DefaultView.RowFilter = subFilter;
                            dtGrupo = dtAux.DefaultView.ToTable();
                            skip = skip + dtGrupo.Rows.Count;

                            foreach (DataRow dr in dtGrupo.Rows)
                    {
                        retValue = retValue + (Convert.ToDecimal(dr[Col1]) / Convert.ToDecimal(dr[Col2]));
                    }

                            row = dtResul.NewRow();
                            row["RESULTADO"] = retValue;
                            retValue = 0;

                            for (int Col_Num = 0; Col_Num < strColumns.Length; Col_Num++) { row[strColumns[Col_Num]] = drAux[strColumns[Col_Num]]; }

                            dtResul.Rows.Add(row);

                            if (skip == dtAux.Rows.Count) { break; }                           
                        }
                        break;
                }

                // Rows appear in the sorted key order, one per group.
                return dtResul;
            }
            else
            {return dtAux;}
           
        }

        /// <summary>
        /// Per-group maximum of Col1, using the same sort-and-walk as GroupBySUM, but the aggregate
        /// comes from Compute with the group filter. The operator argument is not used.
        /// </summary>
        static System.Data.DataTable GroupByMAX(string Operador, string Col1)
        {
            object retValue = 0;
            System.Data.DataTable dtGrupo = null;

            System.Data.DataTable dtResul = new System.Data.DataTable();
            DataRow row = null;
            string subFilter = "";

            string[] strColumns = strGroupBy.Split(',');

            int skip = 0;

            DTAUX.DefaultView.RowFilter = Filtro;
            System.Data.DataTable dtAux = DTAUX.DefaultView.ToTable();

            if (dtAux.Rows.Count > 0)
            {
                // Groups must be contiguous for the skip arithmetic, as in GroupBySUM.
                dtAux.DefaultView.Sort = strGroupBy;
                dtAux = dtAux.DefaultView.ToTable();

                dtResul.Columns.Add("RESULTADO");
                dtResul.Columns["RESULTADO"].DataType = typeof(decimal);

                for (int Col_Num = 0; Col_Num < strColumns.Length; Col_Num++) { dtResul.Columns.Add(strColumns[Col_Num]); }

                while (true)
                {
                    subFilter = "";
                    DataRow drAux = dtAux.Rows[skip];

                    for (int Col_Num = 0; Col_Num < strColumns.Length; Col_Num++)
                    {
                        // Null and empty keys form one group, filtered with the same
                        // equality-or-null test as the grouped SUM cases.
                        if (drAux[strColumns[Col_Num]].ToString().Equals(""))
                        { subFilter = subFilter + "(" + strColumns[Col_Num] + "= '" + drAux[strColumns[Col_Num]] + "' or " + strColumns[Col_Num] + " is null) and "; }
                        else
                        { subFilter = subFilter + strColumns[Col_Num] + "= '" + drAux[strColumns[Col_Num]].ToString().Replace("'", "''") + "' and "; }
                    }
                    subFilter = subFilter.Substring(0, subFilter.Length - 5);

                    // Compute evaluates max over only the rows matching subFilter. The result must
                    // convert to decimal, because RESULTADO is decimal; DBNull throws
                    // InvalidCastException.
                    retValue = Convert.ToDecimal(dtAux.Compute("max(" + Col1 + ")", subFilter));

                    // The group is filtered and copied here only to count its rows and advance
                    // skip.
                    dtAux.DefaultView.RowFilter = subFilter;
                    dtGrupo = dtAux.DefaultView.ToTable();
                    skip = skip + dtGrupo.Rows.Count;
                                                      
                    row = dtResul.NewRow();
                    row["RESULTADO"] = retValue;                            

                    for (int Col_Num = 0; Col_Num < strColumns.Length; Col_Num++) { row[strColumns[Col_Num]] = drAux[strColumns[Col_Num]]; }

                    dtResul.Rows.Add(row);

                    if (skip == dtAux.Rows.Count) { break; }                   
                 }

            }
            else
            {
                // No rows after Filtro: the empty filtered table is returned instead of a result
                // table.
                return dtAux;
            }
            return dtResul;
        }

        /// <summary>
        /// Same as GroupByMAX, but Compute applies min to each group.
        /// </summary>
        static System.Data.DataTable GroupByMIN(string Operador, string Col1)
        {
            object retValue = 0;
            System.Data.DataTable dtGrupo = null;

            System.Data.DataTable dtResul = new System.Data.DataTable();
            DataRow row = null;
            string subFilter = "";

            string[] strColumns = strGroupBy.Split(',');

            int skip = 0;

            DTAUX.DefaultView.RowFilter = Filtro;
            System.Data.DataTable dtAux = DTAUX.DefaultView.ToTable();

            if (dtAux.Rows.Count > 0)
            {
                dtAux.DefaultView.Sort = strGroupBy;
                dtAux = dtAux.DefaultView.ToTable();


                dtResul.Columns.Add("RESULTADO");
                dtResul.Columns["RESULTADO"].DataType = typeof(decimal);

                for (int Col_Num = 0; Col_Num < strColumns.Length; Col_Num++) { dtResul.Columns.Add(strColumns[Col_Num]); }

                while (true)
                {
                    subFilter = "";
                    DataRow drAux = dtAux.Rows[skip];

                    for (int Col_Num = 0; Col_Num < strColumns.Length; Col_Num++)
                    {
                        if (drAux[strColumns[Col_Num]].ToString().Equals(""))
                        { subFilter = subFilter + "(" + strColumns[Col_Num] + "= '" + drAux[strColumns[Col_Num]] + "' or " + strColumns[Col_Num] + " is null) and "; }
                        else
                        { subFilter = subFilter + strColumns[Col_Num] + "= '" + drAux[strColumns[Col_Num]].ToString().Replace("'", "''") + "' and "; }
                    }
                    subFilter = subFilter.Substring(0, subFilter.Length - 5);

                    // Minimum within the current group; the conversion has the same decimal
                    // requirement as in GroupByMAX.
                    retValue = Convert.ToDecimal(dtAux.Compute("min(" + Col1 + ")", subFilter));

                    dtAux.DefaultView.RowFilter = subFilter;
                    dtGrupo = dtAux.DefaultView.ToTable();
                    skip = skip + dtGrupo.Rows.Count;

                    row = dtResul.NewRow();
                    row["RESULTADO"] = retValue;                   

                    for (int Col_Num = 0; Col_Num < strColumns.Length; Col_Num++) { row[strColumns[Col_Num]] = drAux[strColumns[Col_Num]]; }

                    dtResul.Rows.Add(row);

                    if (skip == dtAux.Rows.Count) { break; }
                  
                }

            }
            else
            {
                return dtAux;
            }            
            return dtResul;
        }

        /// <summary>
        /// Same as GroupByMAX, but Compute applies count(Col1) to each group; the count is stored
        /// as decimal in RESULTADO.
        /// </summary>
        static System.Data.DataTable GroupByCOUNT(string Operador, string Col1)
        {
            object retValue = 0;
            System.Data.DataTable dtGrupo = null;

            System.Data.DataTable dtResul = new System.Data.DataTable();
            DataRow row = null;
            string subFilter = "";

            string[] strColumns = strGroupBy.Split(',');

            int skip = 0;

            DTAUX.DefaultView.RowFilter = Filtro;
            System.Data.DataTable dtAux = DTAUX.DefaultView.ToTable();

            if (dtAux.Rows.Count > 0)
            {
                dtAux.DefaultView.Sort = strGroupBy;
                dtAux = dtAux.DefaultView.ToTable();


                dtResul.Columns.Add("RESULTADO");
                dtResul.Columns["RESULTADO"].DataType = typeof(decimal);

                for (int Col_Num = 0; Col_Num < strColumns.Length; Col_Num++) { dtResul.Columns.Add(strColumns[Col_Num]); }

                while (true)
                {
                    subFilter = "";
                    DataRow drAux = dtAux.Rows[skip];

                    for (int Col_Num = 0; Col_Num < strColumns.Length; Col_Num++)
                    {
                        if (drAux[strColumns[Col_Num]].ToString().Equals(""))
                        { subFilter = subFilter + "(" + strColumns[Col_Num] + "= '" + drAux[strColumns[Col_Num]] + "' or " + strColumns[Col_Num] + " is null) and "; }
                        else
                        { subFilter = subFilter + strColumns[Col_Num] + "= '" + drAux[strColumns[Col_Num]].ToString().Replace("'", "''") + "' and "; }
                    }
                    subFilter = subFilter.Substring(0, subFilter.Length - 5);

                    // Count within the current group, converted so that it fits the decimal
                    // RESULTADO column.
                    retValue = Convert.ToDecimal(dtAux.Compute("count(" + Col1 + ")", subFilter));

                    dtAux.DefaultView.RowFilter = subFilter;
                    dtGrupo = dtAux.DefaultView.ToTable();
                    skip = skip + dtGrupo.Rows.Count;

                    row = dtResul.NewRow();
                    row["RESULTADO"] = retValue;                   

                    for (int Col_Num = 0; Col_Num < strColumns.Length; Col_Num++) { row[strColumns[Col_Num]] = drAux[strColumns[Col_Num]]; }

                    dtResul.Rows.Add(row);

                    if (skip == dtAux.Rows.Count) { break; }

                }

            }
            else
            {
                // No rows after Filtro: the empty filtered table is returned, as in the other
                // grouped helpers.
                return dtAux;
            }           
            return dtResul;
        }
    }
}
