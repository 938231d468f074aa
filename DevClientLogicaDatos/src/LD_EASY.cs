/*
 * Reads customer-return data from SQL Server: invoice headers and lines, article and bonus data,
 * lookup tables and the server date. Each query is built as SQL text with single quotes doubled,
 * loaded into a DataTable through members inherited from ADGenerico, and handed back to the
 * caller. Most read methods assign ComandoSelect through CrearComando before calling Recuperar,
 * and several rerun the same query against tables in a second database when the current tables
 * return no rows. The invoice-line readers first look up offices by a fixed name pattern, and the
 * result decides whether quantities are multiplied by each article's valor_pos. Most read methods
 * return null when the query throws. The two save methods wrap Grabar in a transaction and report
 * success as a bool, and some failures and query texts are written to the Windows event log.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using EasySoft.LogicaDatos;

namespace DevClient.LogicaDatos
{
    /// <summary>
    /// Takes its command, fill, scalar, save and transaction members from ADGenerico. Each query
    /// method overwrites the shared ComandoSelect before reading, so calls on one instance depend
    /// on running one at a time.
    /// </summary>
    public  class LD_EASY: ADGenerico
    {
        /// <summary>
        /// Forwards both values unchanged to the ADGenerico constructor and adds no setup of its
        /// own.
        /// </summary>
        public LD_EASY(string aplicacion, string basedatos): base(aplicacion,basedatos) { }

        /// <summary>
        /// Método que consulto un tipo especificado de nota 
        /// </summary>
        public DataTable SacaTipoDevClientes(string tipo)
        {
            // Any exception from building, running or filling the query is logged through
            // MensajeLog and becomes a null return, so callers must tell null (failure) apart from
            // an empty table (no matching rows).
            try
            {
                DataTable dtDatos = new DataTable("tbl_tipodevclientes");
                string sql=" SELECT * FROM tbl_tipodevclientes with(nolock) ";
                // An empty tipo skips the filter and returns every row. A null tipo still passes
                // this test, and because EscaparTexto returns null and concatenation treats null
                // as empty, the filter becomes tipo=''.
                if(tipo!="")
                    sql = sql + " WHERE tipo='"+EscaparTexto(tipo)+"' ";
                // ORDER BY is appended after the optional WHERE, so the clauses stay in a valid
                // order in both branches.
                sql=sql +" ORDER BY descripcion ";

                // ComandoSelect must be assigned before Recuperar runs, because Recuperar is given
                // only the table. The fill-based methods below repeat this same sequence.
                this.ComandoSelect = this.CrearComando(sql, CommandType.Text);
                this.Recuperar(dtDatos);
                return dtDatos;
            }
            catch (Exception ex)
            {
                // MensajeLog has no try of its own, so if writing to the event log throws, that
                // exception leaves this catch block instead of the method returning null.
                this.MensajeLog("Error SacaTipoDevClientes",ex.Message);
                return null;
            }
        }

        /// <summary>
        /// Método que consulta los tipos de casuas de una devolución
        /// </summary>
        public DataTable SacaTipoCausa(string abreviatura)
        {
            try
            {
                DataTable dtDatos = new DataTable("tbl_tipocausa");
                string sql = " SELECT * FROM dbo.tbl_tipocausa with(nolock) ";
                // Unlike SacaTipoDevClientes there is no empty-value branch, so an empty or null
                // abreviatura filters on abreviatura='' rather than returning all rows.
                sql = sql + " WHERE abreviatura='" + EscaparTexto(abreviatura) + "' ";
                sql = sql + " ORDER BY descripcion ";

                this.ComandoSelect = this.CrearComando(sql, CommandType.Text);
                this.Recuperar(dtDatos);
                return dtDatos;
            }
            catch (Exception ex)
            {
                // Same failure handling as SacaTipoDevClientes: log the message, then return null.
                this.MensajeLog("Error SacaTipoCausa", ex.Message);
                return null;
            }
        }

        /// <summary>
        /// Método que recupera los datos de una sentencia Sql
        /// </summary>
        /// <param name="sql">Contiene la sentencia sql</param>
        public DataTable EjecutarConsultaNombreTabla(string sql, string nombre_tabla)
        {
            // The SQL runs exactly as given, with no escaping and no try/catch, so any failure
            // reaches the caller. The office lookups in the invoice-line methods rely on their own
            // try blocks for this.
            DataTable dtDatos = new DataTable("dtdatos");
            this.ComandoSelect = CrearComando(sql, CommandType.Text);
            Recuperar(dtDatos);
            // The table is renamed only after Recuperar has filled it, so callers see the name
            // passed in, for example Oficina in the office lookups.
            dtDatos.TableName = nombre_tabla;            
            return dtDatos;
        }

        public Object ObtenerFecha()
        {
            try
            {
                // Asks the database server for its current date and time instead of using the
                // local clock.
                String sql = "select getdate() as fecha";
                this.ComandoSelect = this.CrearComando(sql, System.Data.CommandType.Text);
                // Returns whatever object EjecutarEscalar yields for the single column, and the
                // caller must cast it.
                return this.EjecutarEscalar(this.ComandoSelect);
            }
            catch {
                // Every failure becomes null with nothing logged, so a null return gives no hint
                // of the cause.
                return null;
            }            
        }

        /// <summary>
        /// Método que recupera los datos de una factura cabecera
        /// </summary>
        /// <param name="factura">Contiene el número de la factura</param>
        /// <param name="tipoDocumento">Contiene el tipo de documento factura N notaventa</param>
        /// <param name="tipo_idcliente">Contiene el tipo de identificación del cliente</param>
        /// <param name="numero_idcliente">Contiene el número de cedula del cliente</param>
        public DataTable SacarFacturaCab(string factura, string tipoDocumento, string tipo_idcliente, string numero_idcliente)
        {
            // Created outside the try but returned only from inside it, so on an exception the
            // caller receives null, not this table.
            DataTable dtDatos = new DataTable("tbl_maestrofact");         
            try
            {
                string sql = " ";
                sql += " SELECT * FROM dbo.tbl_maestrofact WITH(NOLOCK) ";
                // A row matches only if it has estatus 'A' and its document type, Serie_Factura
                // and both customer identifiers all equal the escaped arguments.
                sql = sql + " WHERE estatus='A' AND tipo_documento='" + EscaparTexto(tipoDocumento) + "' AND Serie_Factura='" + EscaparTexto(factura) + "'";
                sql = sql + " AND tipo_idcliente='" + EscaparTexto(tipo_idcliente) + "' AND numero_idcliente='" + EscaparTexto(numero_idcliente) + "' ";
                this.ComandoSelect = this.CrearComando(sql, CommandType.Text);
                this.Recuperar(dtDatos);
                // The historical tables are queried only when the current table has no match, so a
                // match in the current table hides any historical copy.
                if (dtDatos.Rows.Count == 0) {
                    sql = "     SELECT * FROM EasyGestionHistorico.dbo.tbl_maestrofact_1 WITH(NOLOCK) ";
                    sql = sql + "     WHERE estatus='A' AND tipo_documento='" + EscaparTexto(tipoDocumento) + "' AND Serie_Factura='" + EscaparTexto(factura) + "'";
                    sql = sql + "     AND tipo_idcliente='" + EscaparTexto(tipo_idcliente) + "' AND numero_idcliente='" + EscaparTexto(numero_idcliente) + "' ";
                    this.ComandoSelect = this.CrearComando(sql, CommandType.Text);
                    // The same, still empty table is filled again, so historical rows become the
                    // result. If neither source matches, the caller receives an empty table.
                    this.Recuperar(dtDatos);
                }
                return dtDatos;
            }
            catch (Exception)
            {
                // Exceptions are swallowed without logging.
                return null;
            }
        }

        /// <summary>
        /// Metodo que recupera la factura detalle de la factura especificada
        /// </summary>
        /// <param name="factura">Número de la factura</param>
        public DataTable SacarFacturaDet(string factura)
        {
            // Event-source lookup and creation sit outside the try, so an exception from them
            // reaches the caller instead of producing null; creating a source needs administrative
            // rights.
            EventLog log = new System.Diagnostics.EventLog();
            if (!EventLog.SourceExists("DEVOLUCIONES_CLIENTES"))
                EventLog.CreateEventSource("DEVOLUCIONES_CLIENTES", "Application");

            log.Source = "DEVOLUCIONES_CLIENTES";
            DataTable dtDatos = new DataTable("tbl_detallefact");
            try
            {
                // This text is appended to the quantity and bonus expressions in the SQL. For
                // example, a line cantidad of 3 with valor_pos 10 gives cant_comprada 30. It is
                // cleared below for matching offices.
                string valor_pos = " * ar.valor_pos";
                log.WriteEntry("antes de preguntar si es calravex", EventLogEntryType.Warning);
                // Looks up the offices whose Nombre matches the fixed LIKE pattern, on every call
                // and before the invoice query runs.
                DataTable dtOficinas = this.EjecutarConsultaNombreTabla("SELECT * FROM dbo.Oficina WITH(nolock) WHERE Nombre LIKE '%calravex%'", "Oficina");
                // Builds a comma-joined list that always starts with "0,". For example, offices 12
                // and 305 give "0,12,305,".
                string oficinasCalravex = "0,";
                foreach (DataRow dr in dtOficinas.Rows) {
                    oficinasCalravex = oficinasCalravex + dr["oficina"].ToString().Trim()+",";
                }
                log.WriteEntry(oficinasCalravex, EventLogEntryType.Warning);
                // Characters 4 to 6 of the invoice series are taken as the office code. A factura
                // shorter than seven characters, or a null one, throws here, and the method
                // returns null.
                log.WriteEntry(factura.Substring(4, 3).Trim(), EventLogEntryType.Warning);
                log.WriteEntry(oficinasCalravex.IndexOf(factura.Substring(4, 3).Trim(), 0).ToString(), EventLogEntryType.Warning);
                // IndexOf searches the joined text. With "0,12,305," and code "305" it returns 5,
                // so the multiplier is cleared, while -1 keeps it.
                if (oficinasCalravex.IndexOf(factura.Substring(4, 3).Trim(), 0) >= 0)
                {
                    // For a matching office, cant_comprada and bonificacion are used as stored,
                    // without the valor_pos multiplication.
                    valor_pos = "";
                    log.WriteEntry("oficina Calravex", EventLogEntryType.Warning);
                }

                string sql = " ";
                // In the outer level, devol, cantdev, enterodev and fracciondev are constant
                // starting values for the return columns. Each quantity is split into whole
                // valor_pos packs and a remainder: cantidad 25 with valor_pos 10 gives entero 2
                // and fraccion 5.
                sql += " SELECT 'False' as devol,0 cantdev,0 as enterodev,0 as fracciondev ";
                sql += " ,CONVERT(INT, F.cantidad / F.valor_pos) entero,F.cantidad - (CONVERT(INT,F.cantidad/F.valor_pos)*F.valor_pos) fraccion ";
                sql += " ,CONVERT(INT, F.bonificacion / F.valor_pos) entero_bonificacion,F.bonificacion - ( CONVERT(INT, F.bonificacion/F.valor_pos ) * F.valor_pos) fraccion_bonificacion ";
                sql += " ,F.* ";
                sql += " FROM ";
                sql += " ( ";
                sql += "    SELECT * , ";
                // In the middle level, precio spreads precio_total over purchased plus bonus
                // units, so 60.00 over 10+2 gives 5.0000. cantidad is purchased minus already
                // returned, and cantidad_total is purchased plus bonus.
                sql += "       ROUND(  precio_total/(cant_comprada+bonificacion) ,4) precio ";
                sql += "    \t,((cant_comprada)-cant_devuelta) cantidad,cant_comprada+bonificacion cantidad_total FROM  ";
                sql += "    \t( ";
                // In the inner level, cant_devuelta sums the cantidad of the matching
                // return-document lines joined below, and ISNULL turns "none found" into 0.
                sql += "        SELECT df.Compania, df.Sucursal, df.Oficina, df.tipo_documento, df.numero_factura, df.codigo_producto, df.secuencial, (df.cantidad" + valor_pos + ") cant_comprada ,ISNULL(SUM(dfdev.cantidad),0)  cant_devuelta, df.precio precio_compra, df.descuento, df.precio_total, df.codigo_motivo, ";
                sql += "                df.cantidad_devuelta, df.cantidad_entregada, df.excento_iva, df.costo, df.tipoproducto, df.comision, df.IdTaxGroup, df.tipolinea, df.comentario, df.Descripcion, df.valor_ice,  ";
                sql += "                df.valor_iva, df.tipo, df.Rangos_Referencia, df.Serie_Factura, df.Total_Ice_Item, df.Total_Iva_Item, df.Observacion_det, df.Descuento_Factura, ";
                sql += "                CASE  ";
                sql += "                WHEN df.valor_iva=1 THEN '*'+rtrim(ltrim(ar.descripcion)) ";
                sql += "                ELSE rtrim(ltrim(ar.descripcion))  ";
                sql += "                END descripcionart ";
                sql += "                ,ar.valor_pos ";
                // The bonus is the text after the first '+' in Observacion_det. For "10+2",
                // CHARINDEX gives 3 and LEN gives 4, so SUBSTRING from 4 for 1 yields 2. Without a
                // '+' the whole text is converted. Text that is not a whole number makes the query
                // fail and the method return null.
                sql += "                ,(( CONVERT(INT,SUBSTRING(df.Observacion_det,CHARINDEX('+',df.Observacion_det)+1,LEN(df.Observacion_det)-CHARINDEX('+',df.Observacion_det)) ) )" + valor_pos + ") bonificacion ";
                sql += "                ,umb.abreviatura um,ump.abreviatura ump ,ar.pvp,ISNULL(cb.codigo_barra,'') codigo_barra ,mf.retencion ";
                // Current tables: the invoice master is joined to its lines by Serie_Factura.
                sql += " FROM dbo.tbl_maestrofact mf WITH(NOLOCK) ";
                sql += " INNER JOIN dbo.tbl_detallefact df (nolock) ON ";
                sql += " mf.Serie_Factura = df.Serie_Factura ";
                // Return documents are those whose NombreTransporte holds this invoice's
                // Serie_Factura, in the same Oficina, with estatus 'A'. Their lines are matched by
                // product, and the LEFT JOINs keep invoice lines that have no return.
                sql += " LEFT JOIN dbo.tbl_maestrofact mdev (nolock) ON ";
                sql += " mdev.NombreTransporte = mf.Serie_Factura AND mdev.Oficina = mf.Oficina AND mdev.estatus = 'A' ";
                sql += " left JOIN dbo.tbl_detallefact dfdev WITH(NOLOCK) ON df.codigo_producto=dfdev.codigo_producto ";
                sql += " AND mdev.Serie_Factura = dfdev.Serie_Factura ";
                // The INNER JOIN to tbl_articulos drops any line whose product has no article row.
                // Barcode and unit lookups are LEFT JOINs, and a missing barcode becomes an empty
                // string through ISNULL.
                sql += " INNER JOIN dbo.tbl_articulos ar WITH(NOLOCK) ON df.codigo_producto = ar.codigo ";
                sql += " LEFT JOIN dbo.tbl_articulos_codigosbarra cb WITH(NOLOCK) ON ar.codigo= cb.codigo AND es_principal='S' ";
                sql += " LEFT JOIN dbo.tbl_unidadmedida umb WITH(nolock) ON ar.unidad_POS=umb.idunidadmedida ";
                sql += " LEFT JOIN dbo.tbl_unidadmedida ump WITH(nolock) ON ar.unidad_distribucion=ump.idunidadmedida ";
                // Only active ('A') invoices with the escaped series are read.
                sql += " WHERE mf.Serie_Factura = '"+EscaparTexto(factura)+"' AND mf.estatus = 'A' ";
                // GROUP BY lists every non-aggregated inner column, so the SUM over return lines
                // collapses to one row per invoice line. Any column added to the inner SELECT must
                // also be added here.
                sql += "        GROUP BY  df.Compania, df.Sucursal, df.Oficina, df.tipo_documento, df.numero_factura, df.codigo_producto, df.secuencial, df.cantidad, df.precio, df.descuento, df.precio_total, df.codigo_motivo, df. ";
                sql += " \t\t           cantidad_devuelta, df.cantidad_entregada, df.excento_iva, df.costo, df.tipoproducto, df.comision, df.IdTaxGroup, df.tipolinea, df.comentario, df.Descripcion, df.valor_ice, df. ";
                sql += " \t\t           valor_iva, df.tipo, df.Rangos_Referencia, df.Serie_Factura, df.Total_Ice_Item, df.Total_Iva_Item, df.Observacion_det, df.Descuento_Factura ";
                sql += " \t\t           ,ar.descripcion,ar.valor_pos ";
                sql += " \t\t           ,umb.abreviatura,ump.abreviatura,ar.pvp,cb.codigo_barra ,mf.retencion ";
                sql += " \t    )F";
                sql += " )F ";
                // Lines with nothing left to return (cantidad of 0 or less) are removed, and rows
                // with any retencion value are excluded.
                sql += " WHERE f.cantidad > 0  ";
                sql += " and retencion is null ";
                sql += " ORDER BY descripcionart ";

                this.ComandoSelect = this.CrearComando(sql, CommandType.Text);
                this.Recuperar(dtDatos);

                // The historical query runs whenever the current tables return no line. This
                // includes an invoice found there whose lines are all fully returned or excluded
                // by retencion.
                if (dtDatos.Rows.Count == 0) {
                    sql = " SELECT 'False' as devol,0 cantdev,0 as enterodev,0 as fracciondev ";
                    sql += " ,CONVERT(INT, F.cantidad / F.valor_pos) entero,F.cantidad - (CONVERT(INT,F.cantidad/F.valor_pos)*F.valor_pos) fraccion ";
                    sql += " ,CONVERT(INT, F.bonificacion / F.valor_pos) entero_bonificacion,F.bonificacion - ( CONVERT(INT, F.bonificacion/F.valor_pos ) * F.valor_pos) fraccion_bonificacion ";
                    sql += " ,F.* ";
                    sql += " FROM ";
                    sql += " ( ";
                    sql += "    SELECT * , ";
                    sql += "       ROUND(  precio_total/(cant_comprada+bonificacion) ,4) precio ";
                    sql += "    \t,((cant_comprada)-cant_devuelta) cantidad,cant_comprada+bonificacion cantidad_total FROM  ";
                    sql += "    \t( ";
                    sql += "        SELECT df.Compania, df.Sucursal, df.Oficina, df.tipo_documento, df.numero_factura, df.codigo_producto, df.secuencial, (df.cantidad" + valor_pos + ") cant_comprada ,ISNULL(SUM(dfdev.cantidad),0)  cant_devuelta, df.precio precio_compra, df.descuento, df.precio_total, df.codigo_motivo, ";
                    sql += "                df.cantidad_devuelta, df.cantidad_entregada, df.excento_iva, df.costo, df.tipoproducto, df.comision, df.IdTaxGroup, df.tipolinea, df.comentario, df.Descripcion, df.valor_ice,  ";
                    sql += "                df.valor_iva, df.tipo, df.Rangos_Referencia, df.Serie_Factura, df.Total_Ice_Item, df.Total_Iva_Item, df.Observacion_det, df.Descuento_Factura, ";
                    sql += "                CASE  ";
                    sql += "                WHEN df.valor_iva=1 THEN '*'+rtrim(ltrim(ar.descripcion)) ";
                    sql += "                ELSE rtrim(ltrim(ar.descripcion))  ";
                    sql += "                END descripcionart ";
                    sql += "                ,ar.valor_pos ";
                    sql += "                ,(( CONVERT(INT,SUBSTRING(df.Observacion_det,CHARINDEX('+',df.Observacion_det)+1,LEN(df.Observacion_det)-CHARINDEX('+',df.Observacion_det)) ) )" + valor_pos + ") bonificacion ";
                    sql += "                ,umb.abreviatura um,ump.abreviatura ump ,ar.pvp,ISNULL(cb.codigo_barra,'') codigo_barra,mf.retencion  ";
                    // Same query against the historical master and line tables. tbl_articulos,
                    // barcodes and units still come from the current database's dbo schema.
                    sql += " FROM EasyGestionHistorico.dbo.tbl_maestrofact_1 mf WITH(NOLOCK) ";
                    sql += " INNER JOIN EasyGestionHistorico.dbo.tbl_detallefact_1 df (nolock) ON ";
                    sql += " mf.Serie_Factura = df.Serie_Factura ";
                    sql += " LEFT JOIN EasyGestionHistorico.dbo.tbl_maestrofact_1 mdev (nolock) ON ";
                    sql += " mdev.NombreTransporte = mf.Serie_Factura AND mdev.Oficina = mf.Oficina AND mdev.estatus = 'A' ";
                    sql += " left JOIN EasyGestionHistorico.dbo.tbl_detallefact_1 dfdev WITH(NOLOCK) ON df.codigo_producto=dfdev.codigo_producto ";
                    sql += " AND mdev.Serie_Factura = dfdev.Serie_Factura ";
                    sql += " INNER JOIN dbo.tbl_articulos ar WITH(NOLOCK) ON df.codigo_producto = ar.codigo ";
                    sql += " LEFT JOIN dbo.tbl_articulos_codigosbarra cb WITH(NOLOCK) ON ar.codigo= cb.codigo AND es_principal='S' ";
                    sql += " LEFT JOIN dbo.tbl_unidadmedida umb WITH(nolock) ON ar.unidad_POS=umb.idunidadmedida ";
                    sql += " LEFT JOIN dbo.tbl_unidadmedida ump WITH(nolock) ON ar.unidad_distribucion=ump.idunidadmedida ";
                    sql += " WHERE mf.Serie_Factura = '" + EscaparTexto(factura) + "' AND mf.estatus = 'A' ";
                    sql += "        GROUP BY  df.Compania, df.Sucursal, df.Oficina, df.tipo_documento, df.numero_factura, df.codigo_producto, df.secuencial, df.cantidad, df.precio, df.descuento, df.precio_total, df.codigo_motivo, df. ";
                    sql += " \t\t           cantidad_devuelta, df.cantidad_entregada, df.excento_iva, df.costo, df.tipoproducto, df.comision, df.IdTaxGroup, df.tipolinea, df.comentario, df.Descripcion, df.valor_ice, df. ";
                    sql += " \t\t           valor_iva, df.tipo, df.Rangos_Referencia, df.Serie_Factura, df.Total_Ice_Item, df.Total_Iva_Item, df.Observacion_det, df.Descuento_Factura ";
                    sql += " \t\t           ,ar.descripcion,ar.valor_pos ";
                    sql += " \t\t           ,umb.abreviatura,ump.abreviatura,ar.pvp,cb.codigo_barra,mf.retencion  ";
                    sql += " \t    )F";
                    sql += " )F ";
                    sql += " WHERE f.cantidad > 0  ";
                    sql += " and retencion is null ";
                    sql += " ORDER BY descripcionart ";
                    // A new table replaces the empty one before the historical fill.
                    dtDatos = new DataTable("tbl_detallefact");
                    this.ComandoSelect = this.CrearComando(sql, CommandType.Text);
                    this.Recuperar(dtDatos);
                }

                return dtDatos;
            }
            catch (Exception)
            {
                // Exceptions, including a short factura or a failed CONVERT, end as null without
                // logging.
                return null;
            }
        }

        /// <summary>
        /// Metodo que recupera la factura detalle de la factura especificada
        /// </summary>
        /// <param name="factura">Número de la factura</param>
        public DataTable SacarFacturaDetCalravex(string factura)
        {
            // Same event-source setup as SacarFacturaDet, also outside the try.
            EventLog log = new System.Diagnostics.EventLog();
            if (!EventLog.SourceExists("DEVOLUCIONES_CLIENTES"))
                EventLog.CreateEventSource("DEVOLUCIONES_CLIENTES", "Application");

            log.Source = "DEVOLUCIONES_CLIENTES";
            DataTable dtDatos = new DataTable("tbl_detallefact");
            try
            {
                // Here the office check changes only bonificacion, because cant_comprada below
                // uses df.cantidad as stored for every office.
                string valor_pos = " * ar.valor_pos";
                log.WriteEntry("antes de preguntar si es calravex", EventLogEntryType.Warning);
                DataTable dtOficinas = this.EjecutarConsultaNombreTabla("SELECT * FROM dbo.Oficina WITH(nolock) WHERE Nombre LIKE '%calravex%'", "Oficina");
                string oficinasCalravex = "0,";
                foreach (DataRow dr in dtOficinas.Rows)
                {
                    oficinasCalravex = oficinasCalravex + dr["oficina"].ToString().Trim() + ",";
                }
                log.WriteEntry(oficinasCalravex, EventLogEntryType.Warning);
                log.WriteEntry(factura.Substring(4, 3).Trim(), EventLogEntryType.Warning);
                log.WriteEntry(oficinasCalravex.IndexOf(factura.Substring(4, 3).Trim(), 0).ToString(), EventLogEntryType.Warning);
                if (oficinasCalravex.IndexOf(factura.Substring(4, 3).Trim(), 0) >= 0)
                {
                    valor_pos = "";
                    log.WriteEntry("oficina Calravex", EventLogEntryType.Warning);
                }

                string sql = " ";
                sql += " SELECT 'False' as devol,0 cantdev,0 as enterodev,0 as fracciondev ";
                sql += " ,CONVERT(INT, F.cantidad / F.valor_pos) entero,F.cantidad - (CONVERT(INT,F.cantidad/F.valor_pos)*F.valor_pos) fraccion ";
                sql += " ,CONVERT(INT, F.bonificacion / F.valor_pos) entero_bonificacion,F.bonificacion - ( CONVERT(INT, F.bonificacion/F.valor_pos ) * F.valor_pos) fraccion_bonificacion ";
                sql += " ,F.* ";
                sql += " FROM ";
                sql += " ( ";
                sql += "    SELECT * , ";
                sql += "       ROUND(  precio_total/(cant_comprada+bonificacion) ,4) precio ";
                sql += "    \t,((cant_comprada)-cant_devuelta) cantidad,cant_comprada+bonificacion cantidad_total FROM  ";
                sql += "    \t( ";
                sql += "        SELECT df.Compania, df.Sucursal, df.Oficina, df.tipo_documento, df.numero_factura, df.codigo_producto, df.secuencial, (df.cantidad) cant_comprada ,ISNULL(SUM(dfdev.cantidad),0)  cant_devuelta, df.precio precio_compra, df.descuento, df.precio_total, df.codigo_motivo, ";
                sql += "                df.cantidad_devuelta, df.cantidad_entregada, df.excento_iva, df.costo, df.tipoproducto, df.comision, df.IdTaxGroup, df.tipolinea, df.comentario, df.Descripcion, df.valor_ice,  ";
                sql += "                df.valor_iva, df.tipo, df.Rangos_Referencia, df.Serie_Factura, df.Total_Ice_Item, df.Total_Iva_Item, df.Observacion_det, df.Descuento_Factura, ";
                sql += "                CASE  ";
                sql += "                WHEN df.valor_iva=1 THEN '*'+rtrim(ltrim(ar.descripcion)) ";
                sql += "                ELSE rtrim(ltrim(ar.descripcion))  ";
                sql += "                END descripcionart ";
                sql += "                ,ar.valor_pos ";
                sql += "                ,(( CONVERT(INT,SUBSTRING(df.Observacion_det,CHARINDEX('+',df.Observacion_det)+1,LEN(df.Observacion_det)-CHARINDEX('+',df.Observacion_det)) ) )" + valor_pos + ") bonificacion ";
                // This variant selects no retencion column, and has no retencion filter or
                // historical fallback.
                sql += "                ,umb.abreviatura um,ump.abreviatura ump ,ar.pvp,ISNULL(cb.codigo_barra,'') codigo_barra ";
                sql += " FROM dbo.tbl_maestrofact mf WITH(NOLOCK) ";
                sql += " INNER JOIN dbo.tbl_detallefact df (nolock) ON ";
                sql += " mf.Serie_Factura = df.Serie_Factura ";
                sql += " LEFT JOIN dbo.tbl_maestrofact mdev (nolock) ON ";
                sql += " mdev.NombreTransporte = mf.Serie_Factura AND mdev.Oficina = mf.Oficina AND mdev.estatus = 'A' ";
                sql += " left JOIN dbo.tbl_detallefact dfdev WITH(NOLOCK) ON df.codigo_producto=dfdev.codigo_producto ";
                sql += " AND mdev.Serie_Factura = dfdev.Serie_Factura ";
                sql += " INNER JOIN dbo.tbl_articulos ar WITH(NOLOCK) ON df.codigo_producto = ar.codigo ";
                sql += " LEFT JOIN dbo.tbl_articulos_codigosbarra cb WITH(NOLOCK) ON ar.codigo= cb.codigo AND es_principal='S' ";
                sql += " LEFT JOIN dbo.tbl_unidadmedida umb WITH(nolock) ON ar.unidad_POS=umb.idunidadmedida ";
                sql += " LEFT JOIN dbo.tbl_unidadmedida ump WITH(nolock) ON ar.unidad_distribucion=ump.idunidadmedida ";
                sql += " WHERE mf.Serie_Factura = '" + EscaparTexto(factura) + "' AND mf.estatus = 'A' ";
                sql += "        GROUP BY  df.Compania, df.Sucursal, df.Oficina, df.tipo_documento, df.numero_factura, df.codigo_producto, df.secuencial, df.cantidad, df.precio, df.descuento, df.precio_total, df.codigo_motivo, df. ";
                sql += " \t\t           cantidad_devuelta, df.cantidad_entregada, df.excento_iva, df.costo, df.tipoproducto, df.comision, df.IdTaxGroup, df.tipolinea, df.comentario, df.Descripcion, df.valor_ice, df. ";
                sql += " \t\t           valor_iva, df.tipo, df.Rangos_Referencia, df.Serie_Factura, df.Total_Ice_Item, df.Total_Iva_Item, df.Observacion_det, df.Descuento_Factura ";
                sql += " \t\t           ,ar.descripcion,ar.valor_pos ";
                sql += " \t\t           ,umb.abreviatura,ump.abreviatura,ar.pvp,cb.codigo_barra ";
                sql += " \t    )F";
                sql += " )F ";
                sql += " WHERE f.cantidad > 0  ";
                sql += " ORDER BY descripcionart ";
                // Writes the full SQL text to the event log as a Warning on every call, before
                // running it.
                log.WriteEntry(sql, EventLogEntryType.Warning);
                this.ComandoSelect = this.CrearComando(sql, CommandType.Text);
                this.Recuperar(dtDatos);

                // Only the current tables are read, so no match yields an empty table.
                return dtDatos;
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Metodo que recupera la factura detalle de la factura especificada
        /// </summary>
        /// <param name="factura">Número de la factura</param>
        public DataTable SacarFacturaDetCanje(string factura)
        {
            // Same event-source setup as the other line readers, outside the try.
            EventLog log = new System.Diagnostics.EventLog();
            if (!EventLog.SourceExists("DEVOLUCIONES_CLIENTES"))
                EventLog.CreateEventSource("DEVOLUCIONES_CLIENTES", "Application");

            log.Source = "DEVOLUCIONES_CLIENTES";
            DataTable dtDatos = new DataTable("tbl_detallefact");
            try
            {
                // Pre-check: looks for an active document in sucursal '004' whose NombreTransporte
                // names this invoice.
                String sql = " ";
                sql += " SELECT * FROM dbo.tbl_maestrofact mf WITH(NOLOCK) ";
                sql += " INNER JOIN dbo.tbl_maestrofact mdev (nolock) ON ";
                sql += " mdev.NombreTransporte =mf.Serie_Factura AND mdev.estatus = 'A' and mdev.sucursal = '004' ";
                sql = sql +" WHERE mf.Serie_Factura =  '"+EscaparTexto(factura)+"' ";
                this.ComandoSelect = this.CrearComando(sql, CommandType.Text);
                this.Recuperar(dtDatos);

                // The historical tables are checked only when the current ones give no such
                // document, and the result goes into a new table.
                if (dtDatos.Rows.Count == 0)
                {
                    sql = "    SELECT * FROM EasyGestionHistorico.dbo.tbl_maestrofact_1 mf WITH(NOLOCK) ";
                    sql += "    INNER JOIN EasyGestionHistorico.dbo.tbl_maestrofact_1 mdev (nolock) ON ";
                    sql += "    mdev.NombreTransporte =mf.Serie_Factura AND mdev.estatus = 'A' and mdev.sucursal = '004' ";
                    sql = sql + "    WHERE mf.Serie_Factura =  '" + EscaparTexto(factura) + "' ";
                    dtDatos = new DataTable("tbl_maestrofact");
                    this.ComandoSelect = this.CrearComando(sql, CommandType.Text);
                    this.Recuperar(dtDatos);
                }

                // Invoice lines are read only when neither pre-check found such a document.
                if (dtDatos.Rows.Count == 0)
                {
                    // The same office check as SacarFacturaDet decides whether cantidad and
                    // bonificacion are multiplied by valor_pos.
                    String valor_pos = " * ar.valor_pos";
                    log.WriteEntry("antes de preguntar si es calravex", EventLogEntryType.Warning);
                    DataTable dtOficinas = this.EjecutarConsultaNombreTabla("SELECT * FROM dbo.Oficina WITH(nolock) WHERE Nombre LIKE '%calravex%'", "Oficina");
                    String oficinasCalravex = "0,";
                    foreach (DataRow dr in dtOficinas.Rows)
                    {
                        oficinasCalravex = oficinasCalravex + dr["oficina"].ToString().Trim() + ",";
                    }
                    log.WriteEntry(oficinasCalravex, EventLogEntryType.Warning);
                    log.WriteEntry(factura.Substring(4, 3).Trim(), EventLogEntryType.Warning);
                    log.WriteEntry(oficinasCalravex.IndexOf(factura.Substring(4, 3).Trim(), 0).ToString(), EventLogEntryType.Warning);
                    if (oficinasCalravex.IndexOf(factura.Substring(4, 3).Trim(), 0) >= 0)
                    {
                        valor_pos = "";
                        log.WriteEntry("oficina Calravex", EventLogEntryType.Warning);
                    }

                    // Unlike SacarFacturaDet, cantidad here is the full line quantity with no
                    // returned units subtracted. No precio is recomputed; dt.precio is returned as
                    // stored, and cantidad_total is cantidad plus bonificacion.
                    sql = " SELECT 'False' as devol,0 cantdev,0 as enterodev,0 as fracciondev ";
                    sql += " ,CONVERT(INT, F.cantidad / F.valor_pos) entero,F.cantidad - (CONVERT(INT,F.cantidad/F.valor_pos)*F.valor_pos) fraccion ";
                    sql += " ,CONVERT(INT, F.bonificacion / F.valor_pos) entero_bonificacion,F.bonificacion - ( CONVERT(INT, F.bonificacion/F.valor_pos ) * F.valor_pos) fraccion_bonificacion ";
                    sql += " ,F.* ";
                    sql += " FROM ";
                    sql += " ( ";
                    sql += "    SELECT * ";
                    sql += "    ,cantidad+bonificacion cantidad_total FROM  ";
                    sql += "    ( ";
                    sql += "            SELECT dt.Compania, dt.Sucursal, dt.Oficina, dt.tipo_documento, dt.numero_factura, dt.codigo_producto, dt.secuencial, (dt.cantidad" + valor_pos + ") cantidad , dt.precio, dt.descuento, dt.precio_total, dt.codigo_motivo, ";
                    sql += "            dt.cantidad_devuelta, dt.cantidad_entregada, dt.excento_iva, dt.costo, dt.tipoproducto, dt.comision, dt.IdtaxGroup, dt.tipolinea, dt.comentario, dt.Descripcion, dt.valor_ice,  ";
                    sql += "             dt.valor_iva, dt.tipo, dt.Rangos_Referencia, dt.Serie_Factura, dt.Total_Ice_Item, dt.Total_Iva_Item, dt.Observacion_det, dt.Descuento_Factura, ";
                    sql += "             CASE  ";
                    sql += "             WHEN dt.valor_iva=1 THEN '*'+rtrim(ltrim(ar.descripcion)) ";
                    sql += "             ELSE rtrim(ltrim(ar.descripcion))  ";
                    sql += "             END descripcionart ";
                    sql += "             ,ar.valor_pos ";
                    // In this query the bonus is multiplied by valor_pos only when the office
                    // check also scales the quantity.
                    sql += "             ,(( CONVERT(INT,SUBSTRING(dt.Observacion_det,CHARINDEX('+',dt.Observacion_det)+1,LEN(dt.Observacion_det)-CHARINDEX('+',dt.Observacion_det)) ) )" + valor_pos + ") bonificacion ";
                    sql += "             ,umb.abreviatura um,ump.abreviatura ump ,ar.pvp,ISNULL(cb.codigo_barra,'') codigo_barra ";
                    sql += " FROM dbo.tbl_maestrofact mf WITH(NOLOCK) ";
                    sql += " INNER JOIN dbo.tbl_detallefact dt (nolock) ON ";
                    sql += " mf.Serie_Factura = dt.Serie_Factura ";
                    sql += " LEFT JOIN dbo.tbl_maestrofact mdev (nolock) ON ";
                    sql += " mdev.NombreTransporte = mf.Serie_Factura AND mdev.Oficina = mf.Oficina  AND mdev.estatus = 'A' ";
                    sql += " left JOIN dbo.tbl_detallefact dtdev WITH(NOLOCK) ON dt.codigo_producto=dtdev.codigo_producto ";
                    sql += " AND mdev.Serie_Factura = dtdev.Serie_Factura ";
                    sql += " INNER JOIN dbo.tbl_articulos ar WITH(NOLOCK) ON dt.codigo_producto = ar.codigo ";
                    sql += " LEFT JOIN dbo.tbl_articulos_codigosbarra cb WITH(NOLOCK) ON ar.codigo= cb.codigo AND es_principal='S' ";
                    sql += " LEFT JOIN dbo.tbl_unidadmedida umb WITH(nolock) ON ar.unidad_POS=umb.idunidadmedida ";
                    sql += " LEFT JOIN dbo.tbl_unidadmedida ump WITH(nolock) ON ar.unidad_distribucion=ump.idunidadmedida ";
                    sql += " WHERE mf.Serie_Factura = '" + EscaparTexto(factura) + "' AND mf.estatus = 'A' ";
                    sql += "    )F ";
                    sql += " )F ";
                    // Only the cantidad > 0 filter applies here, with no retencion condition.
                    sql += " WHERE f.cantidad > 0  ";
                    sql += " ORDER BY descripcionart ";

                    dtDatos = new DataTable("tbl_maestrofact");
                    this.ComandoSelect = this.CrearComando(sql, CommandType.Text);
                    this.Recuperar(dtDatos);

                    // Falls back to the historical tables only when the current ones give no line.
                    if (dtDatos.Rows.Count == 0)
                    {
                        sql = " SELECT 'False' as devol,0 cantdev,0 as enterodev,0 as fracciondev ";
                        sql += " ,CONVERT(INT, F.cantidad / F.valor_pos) entero,F.cantidad - (CONVERT(INT,F.cantidad/F.valor_pos)*F.valor_pos) fraccion ";
                        sql += " ,CONVERT(INT, F.bonificacion / F.valor_pos) entero_bonificacion,F.bonificacion - ( CONVERT(INT, F.bonificacion/F.valor_pos ) * F.valor_pos) fraccion_bonificacion ";
                        sql += " ,F.* ";
                        sql += " FROM ";
                        sql += " ( ";
                        sql += "    SELECT * ";
                        sql += "    ,cantidad+bonificacion cantidad_total FROM  ";
                        sql += "    ( ";
                        sql += "            SELECT dt.Compania, dt.Sucursal, dt.Oficina, dt.tipo_documento, dt.numero_factura, dt.codigo_producto, dt.secuencial, (dt.cantidad" + valor_pos + ") cantidad , dt.precio, dt.descuento, dt.precio_total, dt.codigo_motivo, ";
                        sql += "            dt.cantidad_devuelta, dt.cantidad_entregada, dt.excento_iva, dt.costo, dt.tipoproducto, dt.comision, dt.IdtaxGroup, dt.tipolinea, dt.comentario, dt.Descripcion, dt.valor_ice,  ";
                        sql += "             dt.valor_iva, dt.tipo, dt.Rangos_Referencia, dt.Serie_Factura, dt.Total_Ice_Item, dt.Total_Iva_Item, dt.Observacion_det, dt.Descuento_Factura, ";
                        sql += "             CASE  ";
                        sql += "             WHEN dt.valor_iva=1 THEN '*'+rtrim(ltrim(ar.descripcion)) ";
                        sql += "             ELSE rtrim(ltrim(ar.descripcion))  ";
                        sql += "             END descripcionart ";
                        sql += "             ,ar.valor_pos ";
                        sql += "             ,(( CONVERT(INT,SUBSTRING(dt.Observacion_det,CHARINDEX('+',dt.Observacion_det)+1,LEN(dt.Observacion_det)-CHARINDEX('+',dt.Observacion_det)) ) )" + valor_pos + ") bonificacion ";
                        sql += "             ,umb.abreviatura um,ump.abreviatura ump ,ar.pvp,ISNULL(cb.codigo_barra,'') codigo_barra ";
                        // Historical master and line tables; article, barcode and unit tables
                        // still come from the current database.
                        sql += " FROM EasyGestionHistorico.dbo.tbl_maestrofact_1 mf WITH(NOLOCK) ";
                        sql += " INNER JOIN EasyGestionHistorico.dbo.tbl_detallefact_1 dt (nolock) ON ";
                        sql += " mf.Serie_Factura = dt.Serie_Factura ";
                        sql += " LEFT JOIN EasyGestionHistorico.dbo.tbl_maestrofact_1 mdev (nolock) ON ";
                        sql += " mdev.NombreTransporte = mf.Serie_Factura AND mdev.Oficina = mf.Oficina  AND mdev.estatus = 'A' ";
                        sql += " left JOIN EasyGestionHistorico.dbo.tbl_detallefact_1 dtdev WITH(NOLOCK) ON dt.codigo_producto=dtdev.codigo_producto ";
                        sql += " AND mdev.Serie_Factura = dtdev.Serie_Factura ";
                        sql += " INNER JOIN dbo.tbl_articulos ar WITH(NOLOCK) ON dt.codigo_producto = ar.codigo ";
                        sql += " LEFT JOIN dbo.tbl_articulos_codigosbarra cb WITH(NOLOCK) ON ar.codigo= cb.codigo AND es_principal='S' ";
                        sql += " LEFT JOIN dbo.tbl_unidadmedida umb WITH(nolock) ON ar.unidad_POS=umb.idunidadmedida ";
                        sql += " LEFT JOIN dbo.tbl_unidadmedida ump WITH(nolock) ON ar.unidad_distribucion=ump.idunidadmedida ";
                        sql += " WHERE mf.Serie_Factura = '" + EscaparTexto(factura) + "' AND mf.estatus = 'A' ";
                        sql += "    )F ";
                        sql += " )F ";
                        sql += " WHERE f.cantidad > 0  ";
                        sql += " ORDER BY descripcionart ";
                        dtDatos = new DataTable("tbl_maestrofact");
                        this.ComandoSelect = this.CrearComando(sql, CommandType.Text);
                        this.Recuperar(dtDatos);                            
                    }
                    // Returned whenever the pre-check found nothing, even if both line queries
                    // produced no rows.
                    return dtDatos;
                }
                // Reached when a sucursal '004' document already references the invoice. The
                // caller gets an empty table named dtDatos, while an empty line result is named
                // tbl_maestrofact, so TableName is what tells the two apart.
                return new DataTable("dtDatos");
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Metodo que recupera los datos de un artículo seleccionado
        /// </summary>
        /// <param name="codigo">Contiene el codigo de artículo</param>
        public DataTable SacarFacturaDetArticulo(string codigo, string nivel_bonificacion)
        {
            DataTable dtDatos = new DataTable("tbl_detallefact");
            try
            {
                // Builds a line from the article itself rather than from an invoice. The return
                // columns start at 0 or 'False', and precio_total, total_iva_item, cantidad and
                // descuento are zero placeholders. precio is pvf per POS unit, so pvf 12.00 with
                // valor_pos 10 gives 1.2000.
                string sql = " SELECT  'False' as devol,0 cantdev,0 as enterodev,0 as fracciondev,ar.codigo, ";
                sql += "  CASE  ";
                // The '*' prefix marks articles whose iva is 1, matching the prefix the
                // invoice-line queries give when df.valor_iva is 1.
                sql += "  WHEN ar.iva=1 THEN '*'+rtrim(ltrim(ar.descripcion)) ";
                sql += "  ELSE rtrim(ltrim(ar.descripcion))  ";
                sql += "  END descripcionart ";
                sql += " ,ar.valor_pos,ROUND( (ar.pvf/ar.valor_pos),4 ) precio ";
                sql += " ,umb.abreviatura um,ump.abreviatura ump,0.000 precio_total,0.000 total_iva_item,0 cantidad ,ar.iva, ";
                sql += " CASE ";
                // The CASE avoids division by zero. With no bonus row for this level the sum is
                // NULL, the condition is not true, and the result is 0. Bonificacion 2.0 over
                // cantidad_minima 10.0 gives 2/12*100 = 16.67, truncated by CONVERT(INT) to 16.
                sql += " WHEN comb.cantidad_minima+comb.bonificacion > 0 THEN (  CONVERT(INT,( (comb.bonificacion/ (comb.cantidad_minima+comb.bonificacion) ) * 100) ) ) ";
                sql += " ELSE 0 ";
                sql += " END porcentaje_bonificacion ,0.000 descuento,ar.pvp,ISNULL(cb.codigo_barra,'') codigo_barra";
                sql += " FROM dbo.tbl_articulos ar WITH(NOLOCK)  ";
                // The LEFT JOINs keep the article even without a barcode, unit or bonus row.
                // Several principal barcodes or several bonus rows for one level would repeat the
                // article row.
                sql += " LEFT JOIN dbo.tbl_articulos_codigosbarra cb WITH(NOLOCK)   ";
                sql += " ON ar.codigo= cb.codigo AND es_principal='S'   ";
                sql += " LEFT JOIN dbo.tbl_unidadmedida umb WITH(nolock)       ";
                sql += " ON ar.unidad_POS=umb.idunidadmedida       ";
                sql += " LEFT JOIN dbo.tbl_unidadmedida ump WITH(nolock)       ";
                sql += " ON ar.unidad_distribucion=ump.idunidadmedida            ";
                sql += " LEFT JOIN  com_bonificaciones comb WITH(nolock) ";
                // nivel_bonificacion is trimmed before escaping, and a null value throws here, so
                // the method returns null.
                sql += " ON ar.codigo=comb.codigo AND comb.nivel_bonificacion='"+EscaparTexto(nivel_bonificacion.Trim())+"'      ";
                // A null codigo escapes to null and becomes ar.codigo=''.
                sql = sql + " WHERE ar.codigo='" + EscaparTexto(codigo) + "'";
                sql += " ORDER BY descripcionart ";

                this.ComandoSelect = this.CrearComando(sql, CommandType.Text);
                this.Recuperar(dtDatos);

                return dtDatos;
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Metodo que recupera los datos de un artículo seleccionado
        /// </summary>
        /// <param name="codigo">Contiene el codigo de artículo</param>
        public DataTable SacarFacturaDetArticuloPsicotropico(string codigo, string nivel_bonificacion)
        {
            DataTable dtDatos = new DataTable("tbl_detallefact");
            try
            {
                string sql = " SELECT  'False' as devol,0 cantdev,0 as enterodev,0 as fracciondev,ar.codigo, ";
                sql += "  CASE  ";
                sql += "  WHEN ar.iva=1 THEN '*'+rtrim(ltrim(ar.descripcion)) ";
                sql += "  ELSE rtrim(ltrim(ar.descripcion))  ";
                sql += "  END descripcionart ";
                sql += " ,ar.valor_pos,ROUND( (ar.pvf/ar.valor_pos),4 ) precio ";
                sql += " ,umb.abreviatura um,ump.abreviatura ump,0.000 precio_total,0.000 total_iva_item,0 cantidad ,ar.iva, ";
                sql += " CASE ";
                sql += " WHEN comb.cantidad_minima+comb.bonificacion > 0 THEN (  CONVERT(INT,( (comb.bonificacion/ (comb.cantidad_minima+comb.bonificacion) ) * 100) ) ) ";
                sql += " ELSE 0 ";
                // The only difference from SacarFacturaDetArticulo is the added ar.es_psicotropico
                // column.
                sql += " END porcentaje_bonificacion ,0.000 descuento,ar.pvp,ISNULL(cb.codigo_barra,'') codigo_barra,ar.es_psicotropico ";
                sql += " FROM dbo.tbl_articulos ar WITH(NOLOCK)  ";
                sql += " LEFT JOIN dbo.tbl_articulos_codigosbarra cb WITH(NOLOCK)   ";
                sql += " ON ar.codigo= cb.codigo AND es_principal='S'   ";
                sql += " LEFT JOIN dbo.tbl_unidadmedida umb WITH(nolock)       ";
                sql += " ON ar.unidad_POS=umb.idunidadmedida       ";
                sql += " LEFT JOIN dbo.tbl_unidadmedida ump WITH(nolock)       ";
                sql += " ON ar.unidad_distribucion=ump.idunidadmedida            ";
                sql += " LEFT JOIN  com_bonificaciones comb WITH(nolock) ";
                sql += " ON ar.codigo=comb.codigo AND comb.nivel_bonificacion='" + EscaparTexto(nivel_bonificacion.Trim()) + "'      ";
                sql = sql + " WHERE ar.codigo='" + EscaparTexto(codigo) + "'";
                sql += " ORDER BY descripcionart ";

                this.ComandoSelect = this.CrearComando(sql, CommandType.Text);
                this.Recuperar(dtDatos);

                return dtDatos;
            }
            catch (Exception)
            {
                // Exceptions end as null without logging, as in the other article readers.
                return null;
            }
        }

        /// <summary>
        /// Metodo que recupera los datos de un artículo seleccionado
        /// </summary>
        /// <param name="codigo">Contiene el codigo de artículo</param>
        public DataTable SacarArticuloConvertibilidad(string codigo, string nivel_bonificacion)
        {
            DataTable dtDatos = new DataTable("com_bonificaciones");
            try
            {
                string sql = " SELECT * FROM dbo.com_bonificaciones WITH(nolock) ";
                // Both values are trimmed before escaping, so padded input still matches. A null
                // argument throws and yields null.
                sql = sql + " WHERE codigo='" + EscaparTexto(codigo.Trim()) + "' AND nivel_bonificacion='" + EscaparTexto(nivel_bonificacion.Trim()) + "' ";

                this.ComandoSelect = this.CrearComando(sql, CommandType.Text);
                this.Recuperar(dtDatos);

                return dtDatos;
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Método que retorna la última factura que realizó un cliente
        /// </summary>
        /// <param name="numero_idcliente">Contiene el número de cédula del cliente</param>
        /// <returns>La factura</returns>
        public DataTable SacarUltimaFacturaCliente(string numero_idcliente)
        {
            DataTable dtDatos = new DataTable("tbl_maestrofact");
            try
            {
                // Step one finds the newest document for the trimmed customer id, skipping any
                // document whose numero_factura is the numero_nota of a type 'D' document. The
                // LEFT JOIN with IS NULL keeps only unmatched rows, and mf's own tipo_documento
                // and estatus are not filtered.
                string sql = " SELECT  TOP 1 *  ";
                sql +="       FROM   ";
                sql +="       (      ";
                sql +="            SELECT mf.* FROM dbo.tbl_maestrofact mf WITH(nolock) ";
                sql +="            LEFT JOIN dbo.tbl_maestrofact mf1 WITH(nolock) ";
                sql +="            on mf1.tipo_documento='D' and mf.numero_factura=mf1.numero_nota ";
                sql += "            WHERE mf.numero_idcliente='" + EscaparTexto(numero_idcliente.Trim()) + "' AND mf1.numero_nota IS null ";
                sql += "        )F    ";
                // TOP 1 with ORDER BY fecha_factura DESC picks the newest document; ties on the
                // date leave the choice to the server.
                sql += " ORDER BY fecha_factura DESC ";

                this.ComandoSelect = this.CrearComando(sql, CommandType.Text);
                this.Recuperar(dtDatos);
                // Logs the query text through MensajeLog with an empty first part, so the entry
                // reads "_" followed by the SQL.
                this.MensajeLog("", sql);
                // Step two repeats step one against the historical table only when the current
                // table gave nothing.
                if (dtDatos.Rows.Count == 0) {
                    sql = " SELECT  TOP 1 *  ";
                    sql += "       FROM   ";
                    sql += "       (      ";
                    sql += "            SELECT mf.* FROM EasyGestionHistorico.dbo.tbl_maestrofact_1 mf WITH(nolock) ";
                    sql += "            LEFT JOIN EasyGestionHistorico.dbo.tbl_maestrofact_1 mf1 WITH(nolock) ";
                    sql += "            on mf1.tipo_documento='D' and mf.numero_factura=mf1.numero_nota ";
                    sql += "            WHERE mf.numero_idcliente='" + EscaparTexto(numero_idcliente.Trim()) + "' AND mf1.numero_nota IS null ";
                    sql += "        )F    ";
                    sql += " ORDER BY fecha_factura DESC ";
                    dtDatos = new DataTable("tbl_maestrofact");
                    this.MensajeLog("", sql);
                    this.ComandoSelect = this.CrearComando(sql, CommandType.Text);
                    this.Recuperar(dtDatos);
                }

                sql = "";

                // Steps three and four drop the type 'D' exclusion and take the newest document of
                // any kind, current table first and then historical, so a document skipped above
                // can still be returned. The id is not trimmed in these two steps.
                if (dtDatos == null || dtDatos.Rows.Count == 0) {
                    sql += " SELECT  TOP 1 *  ";
                    sql += " FROM   ";
                    sql += " (      ";
                    sql += "     SELECT mf.* FROM dbo.tbl_maestrofact mf WITH(nolock) ";
                    sql = sql + "     WHERE mf.numero_idcliente='" + EscaparTexto(numero_idcliente) + "' ";
                    sql += "  )F    ";
                    sql += " ORDER BY fecha_factura DESC ";
                    dtDatos = new DataTable("tbl_maestrofact");

                    this.ComandoSelect = this.CrearComando(sql, CommandType.Text);
                    this.Recuperar(dtDatos);

                    if (dtDatos.Rows.Count == 0) {
                        sql = " SELECT  TOP 1 *  ";
                        sql += " FROM   ";
                        sql += " (      ";
                        sql += "     SELECT mf.* FROM EasyGestionHistorico.dbo.tbl_maestrofact_1 mf WITH(nolock) ";
                        sql = sql + "     WHERE mf.numero_idcliente='" + EscaparTexto(numero_idcliente) + "' ";
                        sql += "  )F    ";
                        sql += " ORDER BY fecha_factura DESC ";
                        dtDatos = new DataTable("tbl_maestrofact");
                        this.ComandoSelect = this.CrearComando(sql, CommandType.Text);
                        this.Recuperar(dtDatos);   
                    }

                }

                // Empty table when none of the four queries found a document.
                return dtDatos;
            }
            catch (Exception)
            {
                return null;
            }
        }

        public bool GrabarUnaTabla(DataTable dt)
        {
            // The transaction is created outside the try, so a failure to start it reaches the
            // caller instead of returning false.
            IDbTransaction Tran = this.CrearTransaccion(); ;
            try
            {
                // An empty table skips Grabar but still commits, and the method returns true.
                if (dt.Rows.Count > 0)
                    this.Grabar(dt);

                Tran.Commit();
                return true;
            }
            catch (Exception ex)
            {
                // On any failure the transaction is rolled back, the table name is logged with the
                // error, and false is returned.
                if (Tran != null)
                    Tran.Rollback();

                this.MensajeLog(dt.TableName, ex.Message);
                return false;
            }
            finally
            {
                // The connection behind the transaction is closed after both success and failure;
                // setting Tran to null only clears the local variable.
                if (Tran != null)
                {
                    if (Tran.Connection != null)
                        Tran.Connection.Close();

                    Tran = null;
                }
            }
        }

        public bool GrabarDataSet(DataSet ds)
        {
            // Every table of the DataSet is saved in one transaction, in ds.Tables order, so
            // either all commit or, on the first error, all roll back. The transaction is created
            // outside the try.
            IDbTransaction Tran = this.CrearTransaccion(); ;
            // Holds the name of the table being saved, so the log entry names the one that failed.
            string nombre = "";
            try
            {
                for (int ii = 0; ii < ds.Tables.Count; ii++)
                {
                    nombre = ds.Tables[ii].TableName;
                    // Grabar receives a Copy of each table (structure, rows and row states), so
                    // whatever Grabar does to the rows it is given leaves the caller's DataSet
                    // tables untouched.
                    this.Grabar(ds.Tables[ii].Copy());
                }

                // An empty DataSet commits with no work and returns true.
                Tran.Commit();
                return true;
            }
            catch (Exception ex)
            {
                if (Tran != null)
                    Tran.Rollback();

                this.MensajeLog(nombre, ex.Message);
                return false;
            }
            finally
            {
                if (Tran != null)
                {
                    if (Tran.Connection != null)
                        Tran.Connection.Close();

                    Tran = null;
                }
            }
        }

        /// <summary>
        /// Writes one FailureAudit entry to the Application log, joining the two texts with an
        /// underscore. For example, "Error SacaTipoCausa" with "timeout" gives "Error
        /// SacaTipoCausa_timeout". With no try here, an event-log error reaches the caller.
        /// </summary>
        public void MensajeLog(string mensaje, String mensaje_error)
        {
            EventLog log = new System.Diagnostics.EventLog();
            // Creating the missing source needs administrative rights. Once it exists, only the
            // SourceExists check runs.
            if (!EventLog.SourceExists("DEVCLIENTES"))
                EventLog.CreateEventSource("DEVCLIENTES", "Application");

            log.Source = "DEVCLIENTES";
            log.WriteEntry(mensaje+"_"+mensaje_error, EventLogEntryType.FailureAudit);
        }

        private static string EscaparTexto(string valor)
        {
            // Doubles each single quote so the value can sit inside a quoted SQL literal, so it's
            // becomes it''s. The caller still supplies the surrounding quotes, and null stays
            // null, which concatenation then turns into an empty literal.
            return valor == null ? null : valor.Replace("'", "''");
        }
    }
}
