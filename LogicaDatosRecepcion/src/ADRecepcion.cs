using System;
using System.Data;
using System.Linq;
using EasySoft.LogicaDatos;
using EasySoft.Excepciones;

namespace LogicaDatosRecepcion
{
    /// <summary>
    /// Every query and save here goes through members inherited from ADGenerico: ComandoSelect,
    /// ComandoUpdate, CrearComando, Recuperar, EjecutarNoQuery, Grabar, CrearTransaccion and the
    /// Transaccion property. Each TablasKardex call overwrites the kardex fields below, so one
    /// instance handles one kardex run at a time.
    /// </summary>
    public class ADRecepcion : ADGenerico
	{
        /// <summary>
        /// Set by TablasKardex. When true, valorizarcosto treats PPP as a price per pack and
        /// divides it by valor_pos to price single units, splits running totals into entero and
        /// fraccion, and multiplies the new unit cost back by valor_pos before writing ppp.
        /// </summary>
        bool farmacia;
        public DataSet dsPedidos = new DataSet("dsPedidos");
        /// <summary>
        /// Running sums of costo_inv for the rows valorizarcosto handles: movements whose
        /// naturaleza is 'I' add to montotmas, and every other naturaleza adds to montotmen.
        /// TablasKardex zeroes both before a run and then copies them into the header's monto
        /// column.
        /// </summary>
        decimal montotmas = 0,montotmen=0;
        /// <summary>
        /// Location of the current kardex run, copied from the TablasKardex arguments.
        /// moverexistenciafarm uses compania and idbodega as lookup keys, and valorkardex passes
        /// all four to SacarKardexArt. They stay empty until TablasKardex has run.
        /// </summary>
        string oficina = "", idbodega = "",compania="",sucursal="";
        /// <summary>
        /// Set to true by any kardex helper that catches an exception (valorizarcosto, vertipo,
        /// afectacosto, valorkardex). Processing of the other rows continues, and TablasKardex
        /// returns null once the run ends with this flag set; each run resets it first.
        /// </summary>
        bool error = false;
        /// <summary>
        /// Working tables of a kardex run, all loaded by moverkardex: dtarticulos holds article
        /// rows, dtbodegaproducto per-warehouse stock rows, dtmovimientos the active movement
        /// types, and dtkardexart the latest tbl_movinvent row per article. The cantidad_total and
        /// costo_total of dtkardexart are updated in memory, so each processed row continues from
        /// the previous row of the same product.
        /// </summary>
        DataTable dtarticulos=null, dtbodegaproducto=null, dtmovimientos=null, dtkardexart=null;

        /// <summary>
        /// Passes both names unchanged to ADGenerico and initialises nothing else, so the kardex
        /// fields stay at their defaults until TablasKardex runs.
        /// </summary>
        public ADRecepcion(string aplicacion, string basedatos) : base(aplicacion, basedatos) { }

        public DataTable Proveedores()
        {
            DataTable dt=new DataTable("tbl_proveedores");
            try
            {
                string sql =
                    "SELECT '' AS tipo_idproveedor,'' AS numero_idproveedor,'[TODOS]' AS nombre_razon,'[TODOS]' AS nombre_comercial,'0' AS contribuyente_especial " +
                    "UNION ALL "+
                    "SELECT tipo_idproveedor, numero_idproveedor,rtrim(ltrim(nombre_razon))as nombre_razon, rtrim(ltrim(nombre_comercial))as nombre_comercial,contribuyente_especial " +
                    "FROM tbl_proveedores with(nolock) ORDER BY nombre_comercial";

                ComandoSelect = CrearComando(sql, CommandType.Text);
                Recuperar(dt);
                return dt;
            }
            catch (Exception ex)
            {
                // Wrapping keeps only the message text. Callers get a plain Exception whatever the
                // original type was, without the inner exception or its stack, and the same
                // pattern repeats in most query methods below.
                throw new Exception(ex.Message);
            }
        }
        /// <summary>
        /// Runs caller-supplied SQL text unchanged as a select and returns the rows in a table
        /// named tabla. Nothing is added to the statement, so it must be complete and valid on its
        /// own.
        /// </summary>
        public DataTable EjecutarSQL(string sentence,string tabla)
        {
            DataTable dt=new DataTable(tabla);
            try
            {
                ComandoSelect = CrearComando(sentence, CommandType.Text);
                Recuperar(dt);
                return dt;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }
        public DataTable Hangar(string hangar,string todos,string estado)
        {
            DataTable dt = new DataTable("TBL_HANGARES");
            try
            {
                // estado is rewritten in place from a bare value into a WHERE clause, so 'A'
                // becomes " where estado='A'". An empty estado stays empty and adds no filter.
                if (estado.Equals("") == false) estado = " where estado='" + estado + "'";
                string sql =
                    "SELECT '[TODOS]' AS HANGAR,'[TODOS]' AS LOCALIZACION,'' AS DESCRIPCION,'' AS ESTADO " +
                    "UNION ALL "+
                    "SELECT * FROM TurnosBodega.TurnosBodega.dbo.TBL_HANGARES WITH(NOLOCK) WHERE HANGAR='" + hangar + "'";

                if (todos.Equals("") == false)
                    sql = "SELECT '[TODOS]' AS HANGAR,'[TODOS]' AS LOCALIZACION,'' AS DESCRIPCION,'' AS ESTADO " +
                    "UNION ALL "+
                    "SELECT * FROM TurnosBodega.TurnosBodega.dbo.TBL_HANGARES WITH(NOLOCK) " + estado + " ORDER BY HANGAR";

                ComandoSelect = CrearComando(sql, CommandType.Text);
                Recuperar(dt);
                return dt;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }
        public DataTable Documetos(string t,string oc)
        {
            DataTable dt = new DataTable("TBL_TIPO_DOCUMENTO");
            try
            {
                string consulta = "";
                if (t == "") consulta = "where tipo_documento!='OC'";

                string sql = "SELECT '' AS TIPO_DOCUMENTO,'[TODOS]' AS DESCRIPCION " +
                    "UNION ALL " +
                    "SELECT * FROM TurnosBodega.TurnosBodega.dbo.TBL_TIPO_DOCUMENTO WITH(NOLOCK) "+consulta+" ORDER BY DESCRIPCION";

                if (oc.Equals("") == false)
                    sql = "SELECT '' AS TIPO_DOCUMENTO,'[TODOS]' AS DESCRIPCION " +
                    "UNION ALL " +
                    "SELECT * FROM TurnosBodega.dbo.TBL_TIPO_DOCUMENTO WITH(NOLOCK) where tipo_documento='"+oc+"' ORDER BY DESCRIPCION";

                ComandoSelect = CrearComando(sql, CommandType.Text);
                Recuperar(dt);
                return dt;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }
        /// <summary>
        /// Lists today's purchase-order headers from a linked source, joined to tbl_proveedores
        /// through a provider id built by trimming and concatenating MbAuxRut, MbAuxRdv and
        /// MbAuxRex. valor_total is the sum of the five GcOcoTot columns converted to money. The
        /// COLLATE clause lets the join compare the concatenated id with the provider column across
        /// collations.
        /// </summary>
        public DataTable BuscarOC(string proveedor, string oc)
        {
            DataTable dt = new DataTable("[Ordenes de Compra - Cabeceras]");
            try
            {  
                // A non-empty proveedor becomes an AND clause on the same concatenated id, so it
                // must be given in that concatenated form. A non-empty oc likewise becomes an
                // equality on GcOcoFol.
                if (proveedor.Equals("") == false) 
                    proveedor=" And (LTRIM(RTRIM(MbAuxRut))+''+LTRIM(RTRIM(MbAuxRdv))+''+LTRIM(RTRIM(MbAuxRex)))='"+proveedor+"' ";

                if (oc.Equals("") == false)
                    oc = " and GcOcoFol='" + oc + "'";

                // The same-day condition sits in the ON clause of the inner join, which filters
                // exactly as a WHERE would. Style 111 renders both dates as yyyy/mm/dd text, so
                // the comparison matches the calendar day and ignores the time of day.
                string sql = "SELECT GcOcoFol AS 'numero_orden_compra', " +
                "       'OC' AS 'TIPO_DOCUMENTO' , " +
                "       p.nombre_comercial AS 'nombre_proveedor' , " +
                "       Num_Art as 'cantidad_articulos',CONVERT(money,GcOcoTotNe+GcOcoTotAf+GcOcoTotEx+GcOcoTotIv+GcOcoTotOt) AS 'valor_total'  FROM [LISA].Torrarex.dbo.[Ordenes de Compra - Cabeceras] " +
                "       with(NOLOCK)INNER JOIN  valmenia.EasyGestionEmpresarial.dbo.tbl_proveedores p " +
                "       with(NOLOCK) ON p.numero_idproveedor = ((LTRIM(RTRIM(MbAuxRut))+''+LTRIM(RTRIM(MbAuxRdv))+''+LTRIM(RTRIM(MbAuxRex)))) COLLATE Modern_Spanish_CI_AS " +
                "       AND CONVERT(VARCHAR,GcOcoFecEm,111)=CONVERT(VARCHAR,GETDATE(),111) " + 
                "       " + proveedor + oc 
                + " ORDER BY GcOcoFol";
                ComandoSelect = CrearComando(sql, CommandType.Text);
                Recuperar(dt);
                return dt;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// Returns one row per purchase order of type 'OC' in state 'COMPLETA', with its provider
        /// name, the number of detail lines as cantidad_articulos and the order total. The inner
        /// joins drop orders that have no detail lines or whose provider is not in tbl_proveedores.
        /// An empty proveedor or oc adds no filter.
        /// </summary>
        public DataTable BuscarOCEas(string proveedor, string oc)
        {
            DataTable dt= new DataTable("tbl_mesacompras");
            try
            {
                if (proveedor.Equals("") == false)
                    proveedor = " AND p.numero_idproveedor='" + proveedor + "' ";

                if (oc.Equals("") == false)
                    oc = " and oc.numero_orden_compra='" + oc + "'";

                string sql = "SELECT " +
                    "           DISTINCT oc.numero_orden_compra, " +
                    "           oc.tipo AS tipo_documento, " +
                    "           p.nombre_razon AS nombre_proveedor, " +
                    "           COUNT(ocd.id_orden_compra_detalle) AS cantidad_articulos,  " +
                    "           oc.total AS valor_total " +
                    "           FROM dbo.tbl_mesacompras oc WITH(NOLOCK) " +
                    "           INNER JOIN dbo.tbl_mesacompras_detalle ocd WITH(NOLOCK) " +
                    "           ON oc.numero_orden_compra = ocd.numero_orden_compra " +
                    "           AND oc.tipo = ocd.tipo " +
                    "           INNER JOIN dbo.tbl_proveedores p WITH(NOLOCK) " +
                    "           ON oc.numero_idproveedor=p.numero_idproveedor " +
                    "           WHERE oc.tipo='OC' " + proveedor + oc + " " +
                    "           AND oc.estado='COMPLETA' " +
                    "           GROUP BY oc.numero_orden_compra,oc.tipo,p.nombre_razon,oc.total";
                ComandoSelect = CrearComando(sql, CommandType.Text);
                Recuperar(dt);
                return dt;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }

        //turnos
        public DataTable TodosLosTurnos()
        {
            // Returns every turn-detail row in state ASIGNADO or ATENDIDO, with no other filter
            // and no ordering.
            DataTable dt = new DataTable("TBL_TURNODETALLE");
            try
            {
                string sql =
                    " SELECT * FROM TurnosBodega.TurnosBodega.dbo.TBL_TURNODETALLE WITH(NOLOCK) " +
                    "WHERE ESTADO IN ('ASIGNADO','ATENDIDO')";

                ComandoSelect = CrearComando(sql, CommandType.Text);
                Recuperar(dt);
                return dt;
            }
            catch(Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// Returns invoice header rows with estatus 'A' for one document type and invoice series;
        /// both values must match exactly.
        /// </summary>
        public DataTable SacarFacturaCab(string factura, string tipoDocumento)
        {
            DataTable dt = new DataTable("tbl_maestrofact");
            try
            {    
               string sql=
               " SELECT * FROM dbo.tbl_maestrofact WITH(NOLOCK) "+
               "       WHERE estatus='A' AND tipo_documento='" + tipoDocumento + "' AND Serie_Factura='"+factura+"'";

               ComandoSelect = CrearComando(sql, CommandType.Text);
               Recuperar(dt);
               return dt;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }
        /// <summary>
        /// Returns the invoice lines with the quantity not yet returned. The inner query left-joins
        /// each line of series factura to active headers (estatus 'A') whose numero_devolucion
        /// equals the line's numero_factura, and to those headers' lines for the same product, then
        /// subtracts their summed cantidad (0 when there are none). Example: 12 sold and 5 returned
        /// leaves cantidad 7. Lines brought to 0 or below are dropped by the outer WHERE.
        /// </summary>
        public DataTable SacarFacturaDet(string factura)
        {
            DataTable dt = new DataTable("tbl_detallefact");
            try
            {
                // entero counts whole packs, CONVERT(INT, cantidad / valor_pos), and fraccion the
                // remaining units: 25 units with valor_pos 10 give entero 2 and fraccion 5.
                // valor_pos must be nonzero or the division fails at the server. devol, cantdev,
                // enterodev and fracciondev start as 'False' and zeros for the caller to fill.
                string sql =
                " SELECT 'False' as devol,0 cantdev,0 as enterodev,0 as fracciondev,rtrim(ltrim(F.descripcionart))as descripcionart, " +
                " F.valor_pos,CONVERT(INT, F.cantidad / F.valor_pos) entero,F.cantidad - (CONVERT(INT,F.cantidad/F.valor_pos)*F.valor_pos) fraccion, " +
                " F.* " +
                " FROM " +
                " ( " +
                "     SELECT dt.Compania, dt.Sucursal, dt.Oficina, dt.tipo_documento, dt.numero_factura, dt.codigo_producto, dt.secuencial, dt.cantidad - ISNULL(SUM(dfdev.cantidad),0)  cantidad, dt.precio, dt.descuento, dt.precio_total, dt.codigo_motivo, dt. " +
                " 		                  cantidad_devuelta, dt.cantidad_entregada, dt.excento_iva, dt.costo, dt.tipoproducto, dt.comision, dt.IdTaxGroup, dt.tipolinea, dt.comentario, dt.Descripcion, dt.valor_ice, dt. " +
                " 		                  valor_iva, dt.tipo, dt.Rangos_Referencia, dt.Serie_Factura, dt.Total_Ice_Item, dt.Total_Iva_Item, dt.Observacion_det, dt.Descuento_Factura " +
                "             ,ar.descripcion descripcionart,ar.valor_pos " +
                "     FROM dbo.tbl_detallefact dt WITH(NOLOCK)  " +
                "     INNER JOIN dbo.tbl_articulos ar WITH(NOLOCK)   " +
                "     ON dt.codigo_producto = ar.codigo  " +
                "     left JOIN dbo.tbl_maestrofact mf WITH(NOLOCK)  " +
                "     ON dt.numero_factura=mf.numero_devolucion and mf.estatus='A'" +
                "     LEFT JOIN dbo.tbl_detallefact dfdev WITH(NOLOCK)  " +
                "     ON dfdev.Serie_Factura=mf.Serie_Factura AND dt.codigo_producto=dfdev.codigo_producto " +
                "     WHERE dt.Serie_Factura = '"+ factura + "' " +
                "     GROUP BY  dt.Compania, dt.Sucursal, dt.Oficina, dt.tipo_documento, dt.numero_factura, dt.codigo_producto, dt.secuencial, dt.cantidad, dt.precio, dt.descuento, dt.precio_total, dt.codigo_motivo, dt. " +
                " 		                  cantidad_devuelta, dt.cantidad_entregada, dt.excento_iva, dt.costo, dt.tipoproducto, dt.comision, dt.IdTaxGroup, dt.tipolinea, dt.comentario, dt.Descripcion, dt.valor_ice, dt. " +
                " 		                  valor_iva, dt.tipo, dt.Rangos_Referencia, dt.Serie_Factura, dt.Total_Ice_Item, dt.Total_Iva_Item, dt.Observacion_det, dt.Descuento_Factura " +
                " 		                  ,ar.descripcion,ar.valor_pos " +
                " )F " +
                " WHERE f.cantidad > 0  ";

                ComandoSelect = CrearComando(sql, CommandType.Text);
                Recuperar(dt);
                return dt;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }
        /// <summary>
        /// Returns all cancellation detail rows recorded for one invoice series.
        /// </summary>
        public DataTable SacarDetallecanc(string factura)
        {
            DataTable dt = new DataTable("tbl_detallecanc");
            try
            {
                string sql =
                  "SELECT dtc.* FROM dbo.tbl_detallecanc dtc WITH(NOLOCK) WHERE dtc.serie_factura = '" + factura + "'";

                ComandoSelect = CrearComando(sql, CommandType.Text);
                Recuperar(dt);
                return dt;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }
        /// <summary>
        /// Returns client rows joined to their addresses. The inner join returns nothing for a
        /// client without an address, and one row per address when the client has several.
        /// </summary>
        public DataTable SacarCliente(string cedula)
        {
            DataTable dt = new DataTable("tbl_clientes");
            try
            {
                string sql =
                  "SELECT c.*,dc.direccion FROM dbo.tbl_clientes c WITH(NOLOCK) INNER JOIN tbl_direcciones dc WITH(NOLOCK) ON c.numero_idcliente = dc.numero_idcliente WHERE c.numero_idcliente='" + cedula + "'";

                ComandoSelect = CrearComando(sql, CommandType.Text);
                Recuperar(dt);
                return dt;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// Returns all breakdown rows in tbl_desglosecanc for one invoice series.
        /// </summary>
        public DataTable SacarDesglosecanc(string factura)
        {
            DataTable dt = new DataTable("tbl_desglosecanc");
            try
            {
                string sql =
                  "SELECT dc.* FROM dbo.tbl_desglosecanc dc WITH(NOLOCK) WHERE dc.Serie_Factura = '" + factura + "'";

                ComandoSelect = CrearComando(sql, CommandType.Text);
                Recuperar(dt);
                return dt;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// An empty tarjeta returns every card; otherwise the argument is rewritten into a WHERE
        /// clause on tarjeta.
        /// </summary>
        public DataTable tarjeta(string tarjeta)
        {
            DataTable dt = new DataTable("tbl_tarjetas");
            try
            {
                if(tarjeta.Equals("")==false)
                tarjeta = "WHERE tarjeta='"+tarjeta+"'";
                string sql =
                    "SELECT * FROM dbo.tbl_tarjetas "+tarjeta;

                ComandoSelect = CrearComando(sql, CommandType.Text);
                Recuperar(dt);
                return dt;

          }
          catch(Exception ex)
          {
              throw new Exception(ex.Message);
          }
        }

        /// <summary>
        /// Reads tbl_formapago, although the result table is named tbl_tarjetas. forma_pago is
        /// placed in the WHERE clause without quotes, so it must be a numeric literal; an empty
        /// value returns every row.
        /// </summary>
        public DataTable formaspagos(string forma_pago)
        {
            DataTable dt = new DataTable("tbl_tarjetas");
            try
            {
                if (forma_pago.Equals("") == false)
                 forma_pago= "WHERE forma_pago=" + forma_pago;
                string sql =
                    "SELECT * FROM dbo.tbl_formapago " + forma_pago;

                ComandoSelect = CrearComando(sql, CommandType.Text);
                Recuperar(dt);
                return dt;

            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// Searches receiving turns and returns at most 200 rows, ordered by turn number. Each row
        /// carries the turn's document types and order numbers as comma lists, the summed article
        /// count, the summed vehicle-content quantity, the arrival date as yyyy/mm/dd, the start
        /// and end hours and the elapsed time. It also carries the provider's quarantine flag,
        /// mapped from 'A' to 'S' and from anything else to 'N'. Every filter argument is optional,
        /// and an empty string adds nothing.
        /// </summary>
        public DataTable Turno(string proveedor, string documento,string codigo, string fecha,string fechaf,string hangar,string turno,string estado)
        {
            DataTable dt = new DataTable("TBL_TURNOSBC");
            try
            {
                // The STUFF(... FOR XML PATH('')) subqueries join values into one string: each
                // value gets a leading comma, and STUFF removes the first character, so types FA
                // and OC give ',FA,OC', returned as 'FA,OC'. tipo_doc groups its values, so each
                // type appears once. documentos does not group, so a number repeated across detail
                // rows repeats in its list. tiempo_turno adds the minute difference between
                // HORA_LLEGADA and HORA_SALIDA to midnight and keeps the hh:mm part of style 114:
                // 08:15 to 10:05 is 110 minutes, shown as '01:50'.
                string sql =
                    "SELECT DISTINCT TOP 200 t.NUMERO_TURNO,t.hangar,td.NOMBRE_PROVEEDOR,t.NOMBRE_CONDUCTOR, " +
                    " (select STUFF((    " +
                    "             SELECT CAST(',' AS varchar(MAX)) + CONVERT(NVARCHAR,TIPO_DOCUMENTO)    " +
                    "             FROM TurnosBodega.TurnosBodega.dbo.TBL_TURNODETALLE   " +
                    "             WHERE NUMERO_TURNO=t.NUMERO_TURNO    " +
                    "             GROUP BY TIPO_DOCUMENTO    " +
                    "             ORDER BY TIPO_DOCUMENTO    " +
                    "             FOR XML PATH('')    " +
                    "              ), 1, 1, '')) tipo_doc,     " +
                    " (select STUFF(    " +
                    "             (SELECT CAST(',' AS varchar(MAX)) + CONVERT(NVARCHAR,NUMERO_ORDEN_COMPRA)    " +
                    "             FROM TurnosBodega.TurnosBodega.dbo.TBL_TURNODETALLE   " +
                    "             WHERE NUMERO_TURNO=t.NUMERO_TURNO    " +
                    "             ORDER BY NUMERO_ORDEN_COMPRA    " +
                    "             FOR XML PATH('')    " +
                    "             ), 1, 1, '')) documentos, " +
                    "SUM(td.CANTIDAD_ARTICULOS) cantidad_art, " +
                    "(SELECT SUM(CANTIDAD) FROM TurnosBodega.TurnosBodega.dbo.TBL_CONTENIDO_VEHICULO WHERE NUMERO_TURNO=t.NUMERO_TURNO) cantidad_caja, " +
                    " CONVERT(VARCHAR,t.FECHA_LLEGADA,111)AS fecha_llegada,t.ESTADO,t.hora_llegada horainicio,t.hora_salida horafin, " +
                    " SUBSTRING(CONVERT(NVARCHAR,DATEADD(minute,DATEDIFF(MINute,'1900/01/01 '+t.HORA_LLEGADA,'1900/01/01 '+t.HORA_SALIDA),'1900/01/01 00:00'),114),1,5)  tiempo_turno, td.NUMERO_ID_PROVEEDOR, " +
                    " case p.pro_estado_cuarentena when 'A' then 'S'else 'N' end as pro_estado_cuarentena " +
                    "  FROM TurnosBodega.TurnosBodega.dbo.TBL_TURNOSBC t " +
                    "  INNER JOIN TurnosBodega.TurnosBodega.dbo.TBL_TURNODETALLE td " +
                    "  ON t.NUMERO_TURNO = td.NUMERO_TURNO " +
                    //Cruzar con la tabla proveedores para obtener el estado de cuarentena
                    "  inner join EasyGestionEmpresarial.dbo.tbl_proveedores p on td.numero_id_proveedor= p.numero_idproveedor collate Modern_Spanish_CI_AS " +
                    "  WHERE t.NUMERO_TURNO LIKE '%%' ";

                // The base WHERE uses LIKE '%%', which matches every non-null turn number, so each
                // optional filter can simply be appended with a leading AND.
                if (proveedor.Equals("") == false)
                    sql = sql + " and td.NUMERO_ID_PROVEEDOR='" + proveedor + "' ";

                if (documento.Equals("") == false)
                    sql = sql + " and td.TIPO_DOCUMENTO='" + documento + "' ";

                if (codigo.Equals("") == false)
                    sql = sql + " and td.NUMERO_ORDEN_COMPRA='" + codigo + "' ";

                // The range is applied only when fecha is non-empty, and fechaf is then required
                // too. Both sides are compared as yyyy/mm/dd text, because converting a string
                // with style 111 leaves it unchanged. The bounds must therefore be written in that
                // format for BETWEEN to order correctly, and both ends are inclusive.
                if (fecha.Equals("") == false)
                    sql=sql+" and convert(varchar,t.FECHA_LLEGADA,111) between convert(varchar,'"+fecha+"',111) and convert(varchar,'"+fechaf+"',111)";

                if (hangar.Equals("") == false)
                    sql = sql + " and t.HANGAR='" + hangar + "' ";

                if (turno.Equals("") == false)
                    sql = sql + " AND t.NUMERO_TURNO='" + turno + "' ";

                if (estado.Equals("") == false)
                    sql = sql + " and t.ESTADO='" + estado + "' ";

                // The grouping includes the provider id and the quarantine flag. A turn with
                // several providers therefore yields one row per provider, and cantidad_art sums
                // only that provider's detail rows.
                sql = sql + "  group BY t.NUMERO_TURNO,t.hangar,td.NOMBRE_PROVEEDOR,t.NOMBRE_CONDUCTOR,t.FECHA_LLEGADA,t.ESTADO,t.hora_llegada,t.hora_salida,td.NUMERO_ID_PROVEEDOR, p.pro_estado_cuarentena  "  +
                  "  ORDER BY t.NUMERO_TURNO";

                ComandoSelect = CrearComando(sql, CommandType.Text);
                Recuperar(dt);
                return dt;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// Returns the document rows of one turn with their provider and company fields; an empty
        /// turno returns the detail rows of all turns. WHERE 1=1 lets the optional filter start
        /// with AND.
        /// </summary>
        public DataTable Turno(string turno)
        {
            DataTable dt = new DataTable("TBL_TURNOSBC");
            try
            {
                string sql =
                    "SELECT numero_orden_compra,TIPO_DOCUMENTO,nombre_proveedor,cantidad_articulos,valor_total,numero_id_proveedor,tbd_empresa,tbd_nombre_empresa" +
                    " FROM TurnosBodega.TurnosBodega.dbo.TBL_TURNOSBC t with(nolock)" +
                    " INNER JOIN TurnosBodega.TurnosBodega.dbo.TBL_TURNODETALLE td with(nolock) " +
                    " ON t.NUMERO_TURNO = td.NUMERO_TURNO" +
                    " WHERE 1=1 ";

                if (turno.Equals("") == false)
                    sql = sql + " AND t.NUMERO_TURNO='" + turno + "' ";

                sql = sql + " ORDER BY t.NUMERO_TURNO";

                ComandoSelect = CrearComando(sql, CommandType.Text);
                Recuperar(dt);
                return dt;
            }
            catch(Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }
        /// <summary>
        /// Returns the class list, preceded by a '-1' '[BUSCAR]' row. A non-empty clase adds its
        /// WHERE to the second SELECT only, so the placeholder row is still returned, and ORDER BY
        /// descripcion sorts the whole union.
        /// </summary>
        public DataTable Clases(string clase)
        {
            DataTable dt = new DataTable("tbl_clases");
            try
            {
                string sql =
                   "SELECT '-1' AS clase,'[BUSCAR]' AS descripcion UNION ALL " +
                   "SELECT clase,RTRIM(LTRIM(descripcion)) FROM dbo.tbl_clases WITH(NOLOCK)";

                if (clase.Equals("") == false)
                    sql = sql + " where clase='" + clase + "' ";

                sql = sql + " ORDER BY descripcion";

                ComandoSelect = CrearComando(sql, CommandType.Text);
                Recuperar(dt);
                return dt;

            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }
        /// <summary>
        /// Returns the lines of one class, preceded by a '-1' '[SELECCIONE]' row. clase goes into
        /// the SQL unquoted, so it must be numeric; an empty value leaves 'WHERE clase=' incomplete
        /// and the query fails.
        /// </summary>
        public DataTable Lineas(string clase)
        {
            DataTable dt = new DataTable("tbl_lineas");
            try
            {
                string sql = 
                   "SELECT '-1' AS linea,'[SELECCIONE]' AS descripcion UNION ALL " +
                   "SELECT linea,RTRIM(LTRIM(descripcion)) FROM dbo.tbl_lineas WITH(NOLOCK) WHERE clase=" + clase + "";

                sql = sql + " ORDER BY descripcion";

                ComandoSelect = CrearComando(sql, CommandType.Text);
                Recuperar(dt);
                return dt;

            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// Returns the barcodes of one article code, ordered by barcode. A non-empty caja keeps
        /// only the rows whose es_caja equals it.
        /// </summary>
        public DataTable CodigoBarrasArticulos(string codigo,string caja)
        {
            DataTable dt = new DataTable("tbl_articulos_codigosbarra");
            try
            {
                string sql =
                    "SELECT * FROM dbo.tbl_articulos_codigosbarra WITH(NOLOCK) WHERE codigo='"+codigo+"' " ;

                if (caja.Equals("") == false)
                    sql = sql + "and es_caja='"+caja+"'";

                sql = sql+" ORDER BY codigo_barra";
                
                ComandoSelect = CrearComando(sql, CommandType.Text);
                Recuperar(dt);
                return dt;

            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// Looks up an article by exact barcode and returns the barcode row plus the article's
        /// description and iva. An unknown barcode gives an empty table.
        /// </summary>
        public DataTable CodigoBarrasArticulos(string codigobarra)
        {
            DataTable dt = new DataTable("tbl_articulos_codigosbarra");
            try
            {
                string sql =
                    "SELECT ac.*,a.descripcion,a.iva FROM dbo.tbl_articulos a WITH(NOLOCK) INNER JOIN dbo.tbl_articulos_codigosbarra ac WITH(NOLOCK) ON a.codigo = ac.codigo WHERE ac.codigo_barra='" + codigobarra + "'";

                sql = sql + " ORDER BY ac.codigo_barra";

                ComandoSelect = CrearComando(sql, CommandType.Text);
                Recuperar(dt);
                return dt;

            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// Returns the header of purchase order orden when it is of type 'OC' and in state ENVIADA
        /// or FACTURA_PARCIAL; other states give an empty table. orden is inserted unquoted, so it
        /// must be numeric.
        /// </summary>
        public DataTable sacarOrdenCompraCab(string orden)
        {
            DataTable dt = new DataTable("tbl_mesacompras");
            try
            {
                string sql =
                "SELECT * FROM dbo.tbl_mesacompras WITH(NOLOCK) WHERE tipo='OC' AND estado in('ENVIADA','FACTURA_PARCIAL') and numero_orden_compra=" + orden;
                
                ComandoSelect = CrearComando(sql, CommandType.Text);
                Recuperar(dt);
                return dt;

            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// Returns the detail lines of an 'OC' order joined to their articles. stock_matriz is
        /// existencias divided by valor_pos and converted to DECIMAL(13,2), and a valor_pos of zero
        /// makes the query fail. The inner join leaves out lines whose product is not in
        /// tbl_articulos.
        /// </summary>
        public DataTable sacarOrdenCompraDet(string orden)
        {
            DataTable dt = new DataTable("tbl_mesacompras_detalle");
            try
            {
                string sql =
                    "SELECT ta.descripcion,CONVERT(DECIMAL(13,2),ta.existencias/ta.valor_POS) stock_matriz,ta.valor_pos,tod.* FROM tbl_articulos ta WITH(nolock) INNER JOIN dbo.tbl_mesacompras_detalle tod WITH(nolock) on ta.codigo=tod.codigo_producto WHERE tod.numero_orden_compra=" + orden + " and tipo='OC'";
                ComandoSelect = CrearComando(sql, CommandType.Text);
                Recuperar(dt);
                return dt;

            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// Returns the largest IDRECIBIR plus one, or 1 when the table is empty. The number is only
        /// read, not reserved, so it reflects the table at the moment of the query.
        /// </summary>
        public int SacarUltimoidRecibirCabecera()
        {
            DataTable dt = new DataTable("RM_RECIBIR_CABECERA");
            try
            {
                string sql =
                    "SELECT ISNULL(MAX(IDRECIBIR),0)+1 as num FROM dbo.RM_RECIBIR_CABECERA with(nolock)";


                ComandoSelect = CrearComando(sql, CommandType.Text);
                Recuperar(dt);
                return int.Parse(dt.Rows[0]["num"].ToString());
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }

        public DataTable SacarRecibirDetalle(string id)
        {
             DataTable dt = new DataTable("RM_RECIBIR_DETALLE");
             try
             {
                 // An empty id is replaced by -1 so the query still runs and returns an empty
                 // table with the detail columns. The extra empty descripcion column gives callers
                 // a place to put article descriptions.
                 if (id == "") id = "-1";
                 string sql =
                    "SELECT *,''as descripcion FROM dbo.RM_RECIBIR_DETALLE WITH(NOLOCK) WHERE IDRECIBIR='"+id+"'";

                 ComandoSelect = CrearComando(sql, CommandType.Text);
                 Recuperar(dt);
                 return dt;

             }
             catch (Exception ex)
             {
                 throw new Exception(ex.Message);
             }
        }

        public DataTable SacarRecibirCabecera(string id) 
        {
            DataTable dt = new DataTable("RM_RECIBIR_CABECERA");
            try
            {
                // Single quotes inside id are doubled, so the value stays inside its string
                // literal.
                string sql =
                   "SELECT * FROM dbo.RM_RECIBIR_CABECERA WITH(NOLOCK) WHERE IDRECIBIR='" + id.Replace("'", "''") + "'";

                ComandoSelect = CrearComando(sql, CommandType.Text);
                Recuperar(dt);
                return dt;

            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }
        /// <summary>
        /// Returns every row of tbl_ambiente.
        /// </summary>
        public DataTable SacarAmbiente()
        {
            DataTable dt = new DataTable("tbl_ambiente");
            try
            {
                string sql =
                   "SELECT * FROM dbo.tbl_ambiente WITH(NOLOCK)";

                ComandoSelect = CrearComando(sql, CommandType.Text);
                Recuperar(dt);
                return dt;

            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }
        /// <summary>
        /// Returns, for each product in art, its most recent ACTIVO row of tbl_movinvent at one
        /// company, branch, office and warehouse. art is the inside of an IN list and must already
        /// be quoted, for example "'A1','B2'". Passing "''" matches no product and returns only the
        /// columns.
        /// </summary>
        public DataTable SacarKardexArt(string art,string oficina,string idbodega, string compania, string sucursal)
        { 
            DataTable dt = new DataTable("tbl_movinvent");
            try
            {                
                // ROW_NUMBER restarts for each product and ranks rows by fecha_mov descending,
                // then by NumeroSecuencialMovimiento descending, so Number=1 is the newest row.
                // Example: rows (day 1, seq 9) and (day 2, seq 4) pick the day 2 row, because the
                // date is compared first. The outer join repeats the location filters, and the
                // results are sorted oldest first, which makes valorkardex's last row the newest
                // among the products.
                string sql =
                "SELECT k.* FROM dbo.tbl_movinvent as k with(nolock)inner JOIN ("+
                "             SELECT TOP 100 PERCENT ROW_NUMBER() OVER(PARTITION BY codigo_producto "+
                " ORDER BY codigo_producto,fecha_mov desc,NumeroSecuencialMovimiento desc)  " +
                " AS 'Number',fecha_mov,codigo_producto,NumeroSecuencialMovimiento "+
                "            FROM dbo.tbl_movinvent with(nolock)" +
                "           WHERE Oficina='" + oficina + "' AND idbodega='" + idbodega + "' AND " +
                " Compania='" + compania + "' AND "+
                "            Sucursal='" + sucursal + "' and " +
                " codigo_producto IN (" + art + ") AND Estado='ACTIVO' "+
                "            GROUP  BY fecha_mov,codigo_producto,NumeroSecuencialMovimiento "+
                "            ORDER BY codigo_producto,fecha_mov desc,NumeroSecuencialMovimiento DESC " +
                ")N ON k.NumeroSecuencialMovimiento=n.NumeroSecuencialMovimiento AND k.codigo_producto=n.codigo_producto AND NUMBER=1 " +
                " AND k.Oficina='" + oficina + "' AND k.idbodega='" + idbodega + "' AND k.Compania='" + compania + "' AND k.Sucursal='" + sucursal + "' order by k.fecha_mov,k.NumeroSecuencialMovimiento";

                ComandoSelect = CrearComando(sql, CommandType.Text);
                Recuperar(dt);
                return dt;

            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }

        }
        /// <summary>
        /// Computes the next return number for one station and warehouse. Among type 'D' documents
        /// it finds the latest fecha_factura, takes the highest numero_factura on that date and
        /// adds 1: numbers 40 and 41 on the latest date give '42'. With no such documents, ISNULL
        /// yields 1 and the result is '2'. idpunto is inserted unquoted, so it must be numeric.
        /// </summary>
        public string SacarSiguienteidDev(string oficina, string compania, string sucursal, string idpunto, string idbodega)
        {
            DataTable dt = new DataTable("tbl_maestrofact");
            try
            {
                string sql =
                "SELECT ISNULL(MAX(mf.numero_factura),1)+1 FROM dbo.tbl_maestrofact mf WITH(NOLOCK) INNER JOIN ("+
	"SELECT MAX(f.fecha_factura) AS fecha_factura FROM dbo.tbl_maestrofact f WITH(nolock) WHERE f.tipo_documento='D' "+
	"AND f.Oficina='" + oficina + "' AND f.Compania='" + compania + "' AND f.Sucursal='" + sucursal + "' AND f.EstacionId=" + idpunto + " and f.idbodega='" + idbodega + "' "+
	")v ON mf.fecha_factura = v.fecha_factura WHERE mf.tipo_documento='D' "+
	"AND mf.Oficina='" + oficina + "' AND mf.Compania='" + compania + "' AND mf.Sucursal='" + sucursal + "' AND mf.EstacionId=" + idpunto + " and mf.idbodega='" + idbodega + "'";

                ComandoSelect = CrearComando(sql, CommandType.Text);
                Recuperar(dt);
                return dt.Rows[0][0].ToString();
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// Returns all branches except 'TOT', preceded by an empty-code row named ' TODAS'. Its
        /// leading space places it ahead of names that begin with letters or digits when sorted by
        /// nombre.
        /// </summary>
        public DataTable SacarSucursales()
        {
            DataTable dt = new DataTable("VSucursal");
            try
            {
                string sql = "SELECT '' AS Sucursal,' TODAS' AS Nombre " +
                             "UNION ALL " +
                             "SELECT Sucursal,Nombre FROM dbo.VSucursal with(nolock) WHERE Sucursal!='TOT' order by nombre";
                ComandoSelect = CrearComando(sql, CommandType.Text);
                Recuperar(dt);
                return dt;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }
        /// <summary>
        /// oficina is compared with LIKE, so callers may pass a pattern such as '%' to get every
        /// office.
        /// </summary>
        public DataTable SacarOficinasTOD(string oficina)
        {
            DataTable dt = new DataTable("VOficina");
            try
            {
                string sql =
                        
                    " SELECT *FROM dbo.VOficina o ";
                sql = sql + "       where o.oficina like ('" + oficina + "')";

               sql = sql + "       ORDER BY Nombre";

                ComandoSelect = CrearComando(sql, CommandType.Text);
                Recuperar(dt);
                return dt;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// codigo joins the trimmed company, branch, office and warehouse with '|' separators, for
        /// example 'C1|S2|O3|B4', which gives one string key per warehouse. oficina is matched with
        /// LIKE, as in SacarOficinasTOD.
        /// </summary>
        public DataTable SacarBodegasTOD(string oficina)
        {
            DataTable dt = new DataTable("VBodega");
            try
            {
                string sql =
                   " SELECT rtrim(b.compania)+'|'+rtrim(b.sucursal)+'|'+rtrim(b.Oficina)+'|'+rtrim(b.idbodega) codigo ,* "+ 
                        "       from dbo.VBODEGAS b  ";
                sql = sql + "       where b.oficina like ('" + oficina + "')";
                sql = sql + "       ORDER BY Nombre";

                ComandoSelect = CrearComando(sql, CommandType.Text);
                Recuperar(dt);
                return dt;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }
        
        /// <summary>
        /// Returns active offices except 'TOT', with a 'False' sel column for checkbox grids. Each
        /// non-empty filter is rewritten into an AND clause: sucursal as an exact match,
        /// descripcion as a name prefix, oficinas as the inside of an IN list that the caller
        /// quotes, and oficinano as a single quoted office to exclude.
        /// </summary>
        public DataTable SacarOficinas(string sucursal, string descripcion,string oficinas,string oficinano)
        {
            DataTable dt = new DataTable("VOficina");
            try
            {
                if (sucursal.Equals("") == false)
                    sucursal = "and SUCURSAL='" + sucursal + "'";

                if (descripcion.Equals("") == false)
                    descripcion = "and nombre like '" + descripcion + "%'";

                if (oficinas.Equals("") == false)
                    oficinas = "and oficina in (" + oficinas + ")";

                if (oficinano.Equals("") == false)
                    oficinano = "and oficina not in ('" + oficinano + "')";

                string sql =
                   "SELECT 'False' as sel,* FROM dbo.VOficina WITH(nolock) WHERE Oficina!='TOT' AND estado='A' " + sucursal + descripcion + oficinas + oficinano + " ORDER BY Nombre";
                
                ComandoSelect = CrearComando(sql, CommandType.Text);
                Recuperar(dt);
                return dt;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }
        /// <summary>
        /// Returns offices filtered by an optional branch and an optional office code, ordered by
        /// name. WHERE 1=1 lets each clause start with AND.
        /// </summary>
        public DataTable SacarOficinas(string sucursal, string oficina, string idbodega)
        {
            DataTable dt = new DataTable("VOficina");
            try
            {
                if (sucursal.Equals("") == false)
                    sucursal = " and SUCURSAL='" + sucursal + "' ";

                if (oficina.Equals("") == false)
                    oficina = " and oficina = '" + oficina + "' ";

                if (idbodega.Equals("") == false)
                    idbodega = "and idbodega = '" + idbodega + "'";

                string sql =
                "SELECT * FROM dbo.VOficina WITH(nolock) WHERE 1=1 " + sucursal + oficina + " ORDER BY Nombre";

                ComandoSelect = CrearComando(sql, CommandType.Text);
                Recuperar(dt);
                return dt;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// An empty oficina lists every return-office row; otherwise only rows whose bodegadev
        /// equals it, ordered by description.
        /// </summary>
        public DataTable SacarOficinasDev(string oficina)
       {
            DataTable dt = new DataTable("RM_OFICINADEV");
            try
            {
                if (oficina.Equals("") == false)
                    oficina = "WHERE bodegadev='" + oficina + "'";
                string sql =
                  "SELECT * FROM dbo.RM_OFICINADEV WITH(NOLOCK) " + oficina + " order by descripcion";

                ComandoSelect = CrearComando(sql, CommandType.Text);
                Recuperar(dt);
                return dt;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// Returns at most one movement row of type mov. There is no ORDER BY, so which row comes
        /// back is not defined.
        /// </summary>
        public DataTable SacarKardexMov(string mov)
        {
            DataTable dt = new DataTable("tbl_movinvent");
            try
            {
               string sql =
                  "SELECT TOP 1 * FROM dbo.tbl_movinvent WITH(NOLOCK) WHERE TIPO_MOV='"+mov+"'";

                ComandoSelect = CrearComando(sql, CommandType.Text);
                Recuperar(dt);
                return dt;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }
        /// <summary>
        /// Works like SacarKardexMov, but filters on a cause code in tipo_CAUSA.
        /// </summary>
        public DataTable SacarKardexCaus(string caus)
        {
            DataTable dt = new DataTable("tbl_movinvent");
            try
            {
                string sql =
                   "SELECT TOP 1 * FROM dbo.tbl_movinvent WITH(NOLOCK) WHERE tipo_CAUSA='" + caus + "'";

                ComandoSelect = CrearComando(sql, CommandType.Text);
                Recuperar(dt);
                return dt;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }
        /// <summary>
        /// Returns the next num_transcanc as text: the highest value plus one, or '1' when the
        /// table is empty.
        /// </summary>
        public string SacarSiguienteidDesgCanc()
        {
            DataTable dt = new DataTable("tbl_desglosecanc");
            try
            {
                string sql = "SELECT ISNULL(MAX(num_transcanc),0)+1 FROM dbo.tbl_desglosecanc WITH(NOLOCK)";

                ComandoSelect = CrearComando(sql, CommandType.Text);
                Recuperar(dt);
                return dt.Rows[0][0].ToString();
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }
        /// <summary>
        /// Returns kardex movements with their movement and cause descriptions, read from the
        /// current movement view and, when needed, from the history view as well. The
        /// movement-type, date-range, location and product filters are all optional. It first
        /// decides whether history is needed by comparing the requested start date with the
        /// earliest current movement that matches the filter. It then builds one query, logs its
        /// full text to the Application event log and runs it.
        /// </summary>
        public DataTable SacarMovimentoKardex(string compania,string sucursal, string oficina, string id_bodega, string movimiento, string fechai,string fechaf, string articulo)
        {
            DataTable dt = new DataTable("tbl_movinvent");
            DataTable dtFechaMinima = new DataTable("tbl_movinvent");
            // Keeps the bare start date, because fechai is rewritten into an SQL clause below and
            // the history check needs the original value to parse.
            string fechaipasar = fechai;
            System.Diagnostics.EventLog eventLog = new System.Diagnostics.EventLog();
            // Registers the event source on first use; the entries below are written as warnings.
            bool existeOrigen = System.Diagnostics.EventLog.SourceExists("RECEPCION");
            if (!existeOrigen) System.Diagnostics.EventLog.CreateEventSource("RECEPCION", "Application");
            eventLog.Source = "RECEPCION";
            eventLog.WriteEntry("ADRECEPCION sacarMovimientosKD", System.Diagnostics.EventLogEntryType.Warning);
            try
            {

                string sqlmin = "", sql2003 = "";
                // movimiento is the inside of an IN list, quoted by the caller, for example
                // "'X','Z'". It drives the first version of the earliest-date query, narrowed to
                // the warehouse when one is given, and is then rewritten into an AND clause.
                if (movimiento.Equals("")==false)
                {
                    sqlmin = "select CONVERT(NVARCHAR,min(fecha_mov),111) as fechaminima from tbl_movinvent (nolock) where TIPO_MOV in ("+movimiento+")";
                    if(id_bodega!="")
                        sqlmin = sqlmin + " and idbodega='"+id_bodega+"'";
                    movimiento = " AND k.TIPO_MOV in (" + movimiento + ")";
                }
                    
             

                // Dates are compared as yyyy/mm/dd text, so fechai and fechaf must be written in
                // that format. fechaf is used only when fechai is non-empty.
                if(fechai.Equals("")==false)
                    fechai = " AND CONVERT(NVARCHAR,k.FECHA_MOV,111) BETWEEN '" + fechai + "' AND '" + fechaf + "'";


                // With a company, the location filters form the WHERE clause. Without one there is
                // no WHERE, and the AND clauses attach to the ON condition of the last inner join,
                // which filters the same rows. An article filter replaces the earlier
                // earliest-date query entirely, dropping its movement-type condition.
                if (compania.Equals("") == false)
                {
                    compania = " WHERE k.COMPANIA='" + compania + "' AND k.SUCURSAL='" + sucursal + "' AND k.oficina='" + oficina + "' AND k.IDBODEGA='" + id_bodega + "' ";
                    if (articulo.Equals("") == false)
                    {
                        sqlmin = "select CONVERT(NVARCHAR,min(fecha_mov),111) as fechaminima from tbl_movinvent (nolock) where codigo_producto='" + articulo + "' and idbodega='" + id_bodega + "'";
                        articulo = " AND k.codigo_producto='" + articulo + "'";
                    }
                }
                else
                {
                    if (articulo.Equals("") == false)
                    {
                        sqlmin = "select CONVERT(NVARCHAR,min(fecha_mov),111) as fechaminima from tbl_movinvent (nolock) where codigo_producto='" + articulo + "'";
                        if (id_bodega != "")
                            sqlmin = sqlmin + " and idbodega='" + id_bodega + "'";
                        articulo = " and k.codigo_producto='" + articulo + "'";
                    }
                }
                // History is included unless the check shows it is not needed. It is left out only
                // when the earliest date could be read and the requested start is not before it.
                // Example: if the earliest current movement is on day D, fechai on D or later
                // gives false and fechai before D gives true. No filter, no row or an unparseable
                // date all lead to true.
                bool incluirHistorico;

                if (sqlmin != "")
                {
                    ComandoSelect = CrearComando(sqlmin, CommandType.Text);
                    Recuperar(dtFechaMinima);
                    if (dtFechaMinima != null && dtFechaMinima.Rows.Count > 0)
                    {
                        try
                        { 
                            // MIN over no rows yields NULL, whose text is empty, so
                            // Convert.ToDateTime throws and the catch includes history. An empty
                            // fechai fails the same way.
                            DateTime minima=Convert.ToDateTime(dtFechaMinima.Rows[0]["fechaminima"].ToString());
                            DateTime actual = Convert.ToDateTime(fechaipasar);
                            if (actual < minima) incluirHistorico = true;
                            else incluirHistorico = false;
                            eventLog.WriteEntry("ADRECEPCION "+incluirHistorico.ToString()+" ADRECEPCION sacarMovimientos", System.Diagnostics.EventLogEntryType.Warning);
                        }
                        catch
                        {
                            incluirHistorico = true;
                        }
                        
                    }
                    else incluirHistorico = true;
                }
                else incluirHistorico = true;





                    // This is the current-period part of the query. The same WHERE and AND
                    // fragments are appended to each SELECT of the union, because each branch
                    // needs its own filter.
                    sql2003 = "  SELECT k.*,m.DESCRIPCION AS descripmov,c.DESCRIPCION AS descripcau";
               
                sql2003 = sql2003 + "        FROM vmovinvent_varticulos k ";
                sql2003 = sql2003 + "        INNER JOIN dbo.tbl_tipomov m WITH(NOLOCK) ";
                sql2003 = sql2003 + "        ON k.TIPO_MOV = m.TIPO_MOV  ";
                sql2003 = sql2003 + "        INNER JOIN dbo.tbl_tipocausa c WITH(NOLOCK)  ";
                sql2003 = sql2003 + "        ON k.TIPO_CAUSA=c.TIPO_CAUSA  ";

                string sql = sql2003 + compania + movimiento + fechai + articulo;


                // The history SELECT repeats the joins and filters and is appended with UNION ALL,
                // so both views must expose k.* with the same column count and compatible types.
                // The final ORDER BY sorts the combined rows by date, sequence and movement
                // number.
                if (incluirHistorico)
                { 
                    sql2003 = sql + " Union all SELECT k.*,m.DESCRIPCION AS descripmov,c.DESCRIPCION AS descripcau";
                    sql2003 = sql2003+ "        FROM vmovinvent_varticuloshist k ";
                    sql2003 = sql2003+ "        INNER JOIN dbo.tbl_tipomov m WITH(NOLOCK) ";
                    sql2003 = sql2003+ "        ON k.TIPO_MOV = m.TIPO_MOV  ";
                    sql2003 = sql2003+ "        INNER JOIN dbo.tbl_tipocausa c WITH(NOLOCK)  ";
                    sql2003 = sql2003 + "        ON k.TIPO_CAUSA=c.TIPO_CAUSA  ";
                    

                    sql = sql2003 + compania + movimiento + fechai + articulo;
                    
                }

                sql = sql + "        order by k.FECHA_MOV,k.NumeroSecuencialMovimiento,k.num_mov ";
                // The full SQL text is written to the event log on every call.
                eventLog.WriteEntry("ADRECEPCION " + sql + " ADRECEPCION sacarMovimientos", System.Diagnostics.EventLogEntryType.Warning);
                ComandoSelect = CrearComando(sql, CommandType.Text);
                Recuperar(dt);
                return dt;

            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// Runs the same filters as SacarMovimentoKardex, but only against the history view on a
        /// linked server, with no earliest-date check and no union. The date and movement arguments
        /// follow the same formats, and the result is ordered by date, sequence and movement
        /// number.
        /// </summary>
        public DataTable SacarMovimentoKardexHistorico(string compania, string sucursal, string oficina, string id_bodega, string movimiento, string fechai, string fechaf, string articulo)
        {
            DataTable dt = new DataTable("tbl_movinvent");
            System.Diagnostics.EventLog eventLog = new System.Diagnostics.EventLog();
            bool existeOrigen = System.Diagnostics.EventLog.SourceExists("RECEPCION");
            if (!existeOrigen) System.Diagnostics.EventLog.CreateEventSource("RECEPCION", "Application");
            eventLog.Source = "RECEPCION";
            eventLog.WriteEntry("ADRECEPCION sacarMovimientosKDHistorico", System.Diagnostics.EventLogEntryType.Warning);

            try
            {

                string sqlmin = "", sql2003 = "";
                if (movimiento.Equals("") == false)
                {
                    movimiento = " AND k.TIPO_MOV in (" + movimiento + ")";
                }



                if (fechai.Equals("") == false)
                    fechai = " AND CONVERT(NVARCHAR,k.FECHA_MOV,111) BETWEEN '" + fechai + "' AND '" + fechaf + "'";


                // As in SacarMovimentoKardex, a missing company leaves no WHERE, so the remaining
                // AND clauses attach to the last join's ON condition.
                if (compania.Equals("") == false)
                {
                    compania = " WHERE k.COMPANIA='" + compania + "' AND k.SUCURSAL='" + sucursal + "' AND k.oficina='" + oficina + "' AND k.IDBODEGA='" + id_bodega + "' ";
                    if (articulo.Equals("") == false)
                    {
                        articulo = " AND k.codigo_producto='" + articulo + "'";
                    }
                }
                else
                {
                    if (articulo.Equals("") == false)
                    {
                        if (id_bodega != "")
                            sqlmin = sqlmin + " and idbodega='" + id_bodega + "'";
                        articulo = " and k.codigo_producto='" + articulo + "'";
                    }
                }

                sql2003 = "  SELECT k.*,m.DESCRIPCION AS descripmov,c.DESCRIPCION AS descripcau";

                sql2003 = sql2003 + "        FROM [LNK_SRV180].EasyGestionHistorico.dbo.vmovinvent_varticulos k ";
                sql2003 = sql2003 + "        INNER JOIN dbo.tbl_tipomov m WITH(NOLOCK) ";
                sql2003 = sql2003 + "        ON k.TIPO_MOV = m.TIPO_MOV  ";
                sql2003 = sql2003 + "        INNER JOIN dbo.tbl_tipocausa c WITH(NOLOCK)  ";
                sql2003 = sql2003 + "        ON k.TIPO_CAUSA=c.TIPO_CAUSA  ";

                string sql = sql2003 + compania + movimiento + fechai + articulo;

                sql = sql + "        order by k.FECHA_MOV,k.NumeroSecuencialMovimiento,k.num_mov ";
                eventLog.WriteEntry("ADRECEPCION " + sql + " ADRECEPCION sacarMovimientos", System.Diagnostics.EventLogEntryType.Warning);
                ComandoSelect = CrearComando(sql, CommandType.Text);
                Recuperar(dt);

                return dt;

            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// Returns all articles of one company whose linea is not 0. moverkardex uses it to load
        /// the whole catalogue when cargarini is true.
        /// </summary>
        public DataTable SacarArticulosB(string compania)
        {
            DataTable dt = new DataTable("tbl_articulos");
            try
            {
                string sql = "select * from tbl_articulos where linea!=0 and compania='" + compania + "'";
               
                ComandoSelect = CrearComando(sql, CommandType.Text);
                Recuperar(dt);
                return dt;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }
        /// <summary>
        /// Returns the next NumeroSecuencialMovimiento for one company, branch, office and
        /// warehouse: the highest existing value plus one, or 1 when there is none.
        /// </summary>
        public Int64 SacarSecuenciaMovInvent(string compania, string sucursal, string oficina, string idbodega)
        {
            DataTable dt = new DataTable("tbl_movinvent");
            try
            {
                string sql="SELECT ISNULL(MAX(NumeroSecuencialMovimiento),0)+1 FROM  dbo.tbl_movinvent WITH(NOLOCK) WHERE Compania='" + compania + "' AND Sucursal='" + sucursal + "' AND Oficina='" + oficina + "' AND idbodega='" + idbodega + "'";

                ComandoSelect = CrearComando(sql, CommandType.Text);
                Recuperar(dt);
                return Convert.ToInt64(dt.Rows[0][0]);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// Returns the next num_mov for one company, branch, office and movement type, read from
        /// v_tbl_maestromovinvent, or 1 when there is none.
        /// </summary>
        public Int64 SacarNumMaestroMovInvent(string compania, string sucursal, string oficina,string idbodega,string tipomov)
        {
            DataTable dt = new DataTable("tbl_maestromovinvent");
            try
            {
                string sql = "SELECT isnull(MAX(num_mov),0)+1 FROM  dbo.v_tbl_maestromovinvent WHERE Compania='" + compania + "' AND Sucursal='" + sucursal + "' AND Oficina='" + oficina + "' and tipo_mov='" + tipomov+ "'";

                ComandoSelect = CrearComando(sql, CommandType.Text);
                Recuperar(dt);
                return Convert.ToInt64(dt.Rows[0][0]);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }
        /// <summary>
        /// Searches articles, capped at 200 rows and excluding linea 0. descrip is a description
        /// prefix, so an empty value matches all, and codigo, clase, linea and the kit flag narrow
        /// the search when given. Trim is called on codigo, cla and lin, so none of them may be
        /// null.
        /// </summary>
        public DataTable SacarArticulos(string descrip, string codigo, string cla, string lin, bool kit)
        {
            DataTable dt = new DataTable("tbl_articulos");
            try
            {
                string sql = "SELECT TOP 200 codigo,RTRIM(LTRIM(descripcion))AS descripcion,compania,valor_pos FROM dbo.tbl_articulos WHERE linea!=0 and descripcion like '" + descrip + "%' ";
                if (!codigo.Trim().Equals(""))
                {
                    sql = sql + "and codigo='" + codigo + "' ";
                }
                if ((cla.Trim()!="")) sql = sql + " and clase='" + cla + "' ";
                if ((lin.Trim() != "")) sql = sql + " and linea='" + lin + "'";
                if (kit) sql+=" and es_kit='S'";
                sql = sql + "ORDER BY descripcion";
                ComandoSelect = CrearComando(sql, CommandType.Text);
                Recuperar(dt);
                return dt;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// Runs the same search as SacarArticulos, except that a non-empty codigoBarra replaces the
        /// base query with a join on the barcode table. That drops the description prefix and the
        /// linea filter, while the code, class, line and kit filters are still appended.
        /// </summary>
        public DataTable SacarArticulosCodigoBarra(string descrip, string codigo, string cla, string lin, bool kit,string codigoBarra)
        {
            DataTable dt = new DataTable("tbl_articulos");
            try
            {
                string sql = "SELECT TOP 200 codigo,RTRIM(LTRIM(descripcion))AS descripcion,compania,valor_pos FROM dbo.tbl_articulos a WHERE linea!=0 and descripcion like '" + descrip + "%' ";
                if (codigoBarra != "")
                    sql = @"select top 200 a.codigo,RTRIM(LTRIM(descripcion))AS descripcion,a.compania,valor_pos
                            from tbl_articulos a
                            inner join [dbo].[tbl_articulos_codigosbarra] cb on a.codigo=cb.codigo
                            where cb.codigo_barra='"+codigoBarra+"'";

                if (!codigo.Trim().Equals(""))
                {
                    sql = sql + "and a.codigo='" + codigo + "' ";
                }
                if ((cla.Trim() != "")) sql = sql + " and clase='" + cla + "' ";
                if ((lin.Trim() != "")) sql = sql + " and linea='" + lin + "'";
                if (kit) sql += " and es_kit='S'";
                sql = sql + "ORDER BY descripcion";
                ComandoSelect = CrearComando(sql, CommandType.Text);
                Recuperar(dt);
                return dt;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// Saves one table in its own transaction. The transaction is not passed to Grabar, so the
        /// two share it through base-class state. Any exception is swallowed: the transaction is
        /// rolled back and false is returned, and the connection is closed in finally on both
        /// paths.
        /// </summary>
        public bool grabar(DataTable dtTable)
        {
            IDbTransaction Transaccion = CrearTransaccion();

            try
            {
                Grabar(dtTable);
                Transaccion.Commit();
                return true;
            }
            catch (Exception)
            {
                if (Transaccion != null) Transaccion.Rollback();
                return false;
            }
            finally
            {
                if ((Transaccion != null) && (Transaccion.Connection != null))
                    Transaccion.Connection.Close();
            }
        }
        /// <summary>
        /// Saves every table of obj in collection order inside one transaction, so a table that
        /// others depend on must come first in the DataSet. Each saved table name and any error
        /// message are written to the event log. A failure anywhere rolls back all tables and
        /// returns false.
        /// </summary>
        public bool grabar(DataSet obj)
        {
            IDbTransaction Transaccion = CrearTransaccion();
            System.Diagnostics.EventLog eventLog = new System.Diagnostics.EventLog();
            bool existeOrigen = System.Diagnostics.EventLog.SourceExists("RECEPCION");
            if (!existeOrigen) System.Diagnostics.EventLog.CreateEventSource("RECEPCION", "Application");
            eventLog.Source = "RECEPCION";
            try
            {
                DataTable dtTable = null;
                for (int i = 0; i < obj.Tables.Count;i++)
                {
                    dtTable = obj.Tables[i];
                    Grabar(dtTable);
                    eventLog.WriteEntry("ADRECEPCION " + dtTable.TableName + " ADRECEPCION sacarMovimientos", System.Diagnostics.EventLogEntryType.Warning);
                }
                Transaccion.Commit();
                return true;
            }
            catch (Exception ex) 
            {
                eventLog.WriteEntry("ADRECEPCION " + ex.Message + " ADRECEPCION sacarMovimientos", System.Diagnostics.EventLogEntryType.Warning);
                if (Transaccion != null) Transaccion.Rollback();
                return false;
            }
            finally
            {
                if ((Transaccion != null) && (Transaccion.Connection != null))
                    Transaccion.Connection.Close();
            }
        }
        /// <summary>
        /// Saves dtTable first and then each table of obj in order, all in one transaction; obj may
        /// be null. When any save fails it rolls back and returns false.
        /// </summary>
        public bool grabar(DataTable dtTable, DataSet obj)
        {
            IDbTransaction Transaccion = CrearTransaccion();

            try
            {
                Grabar(dtTable);

                DataTable dtT = null;
                if (obj != null)
                {
                    for (int i = 0; i < obj.Tables.Count; i++)
                    {
                        dtT = obj.Tables[i];
                        Grabar(dtT);
                    }
                }
                Transaccion.Commit();
                return true;
            }
            catch (Exception)
            {
                if (Transaccion != null) Transaccion.Rollback();
                return false;
            }
            finally
            {
                if ((Transaccion != null) && (Transaccion.Connection != null))
                    Transaccion.Connection.Close();
            }
 
        }
        /// <summary>
        /// Saves the header, then the detail, then the optional extra tables, in that order and in
        /// one transaction; obj may be null.
        /// </summary>
        public bool grabar(DataTable dtTableCab, DataTable dtTableDet, DataSet obj)
        {
            IDbTransaction Transaccion = CrearTransaccion();
            
            try
            {
                Grabar(dtTableCab);
                Grabar(dtTableDet);

                DataTable dtT = null;
                if (obj != null)
                {
                    for (int i = 0; i < obj.Tables.Count; i++)
                    {
                        dtT = obj.Tables[i];
                        Grabar(dtT);
                    }
                }
                Transaccion.Commit();
                return true;
            }
            catch (Exception)
            {
                if (Transaccion != null) Transaccion.Rollback();
                return false;
            }
            finally
            {
                if ((Transaccion != null) && (Transaccion.Connection != null))
                    Transaccion.Connection.Close();
            }
        }
        /// <summary>
        /// Saves the header and then the detail in one transaction, and returns false after a
        /// rollback when either save fails.
        /// </summary>
        public bool grabar(DataTable dtTableCab, DataTable dtTableDet)
        {
            IDbTransaction Transaccion = CrearTransaccion();
            
            try
            {
                Grabar(dtTableCab);
                Grabar(dtTableDet);
                Transaccion.Commit();
                return true;
            }
            catch (Exception)
            {
                if (Transaccion != null) Transaccion.Rollback();
                return false;
            }
            finally
            {
                if ((Transaccion != null) && (Transaccion.Connection != null))
                    Transaccion.Connection.Close();
            }
        }
        /// <summary>
        /// Besides its own transaction, this finishes the caller's trs. trs is committed first and
        /// then the local transaction; on failure both are rolled back. Both connections are closed
        /// in finally, so the caller cannot keep using trs after this returns.
        /// </summary>
        public bool grabar(DataTable dtTableCab, DataTable dtTableDet, IDbTransaction trs, DataSet obj)
        {
            IDbTransaction TransaccionIn = trs;
            IDbTransaction Transaccion = CrearTransaccion();

            try
            {
                Grabar(dtTableCab);
                Grabar(dtTableDet);
                DataTable dtT = null;
                if (obj != null)
                {
                    for (int i = 0; i < obj.Tables.Count; i++)
                    {
                        dtT = obj.Tables[i];
                        Grabar(dtT);
                    }
                }
                
                trs.Commit();
                Transaccion.Commit();
                return true;
            }
            catch (Exception)
            {
                if (Transaccion != null) Transaccion.Rollback();
                if (trs != null) trs.Rollback();
                return false;
            }
            finally
            {
                if ((Transaccion != null) && (Transaccion.Connection != null))
                    Transaccion.Connection.Close();
                if ((trs != null) && (trs.Connection != null))
                    trs.Connection.Close();
            }
        }

        private bool grabarxmls(object[] objArg)
        {
            return true;
        }
        /// <summary>
        /// Saves kardex rows, then articles, then warehouse stock, in that order and in one
        /// transaction, and returns false after a rollback when any save fails.
        /// </summary>
        public bool grabar(DataTable dtTablekar, DataTable dtTableart, DataTable dtTablebod)
        {
            IDbTransaction Transaccion = CrearTransaccion();

            try
            {
                Grabar(dtTablekar);
                Grabar(dtTableart);
                Grabar(dtTablebod);
                Transaccion.Commit();
                return true;
            }
            catch (Exception)
            {
                if (Transaccion != null) Transaccion.Rollback();
                return false;
            }
            finally
            {
                if ((Transaccion != null) && (Transaccion.Connection != null))
                    Transaccion.Connection.Close();
            }
        }
        /// <summary>
        /// Returns an empty table with the tbl_maestromovinvent schema (TOP 0) so new rows can be
        /// added. On failure it does not throw. It returns the table with columns codigo and
        /// mensaje and one row holding "001" and the error message, so callers need to tell the two
        /// shapes apart.
        /// </summary>
        public DataTable maestroMovInvent()
        {
            DataTable dt = new DataTable("tbl_maestromovinvent");
            try
            {
                string sql = "SELECT top 0* FROM dbo.tbl_maestromovinvent ";
                ComandoSelect = CrearComando(sql, CommandType.Text);
                Recuperar(dt);
                return dt;
            }
            catch (Exception ex)
            {
                dt.Columns.Add("codigo");
                dt.Columns.Add("mensaje");
                dt.Rows.Add("001", ex.Message);
                new System.Exception(ex.Message);
                return dt;
            }
        }

        /// <summary>
        /// Works like maestroMovInvent, but for tbl_movinvent, and returns the same codigo/mensaje
        /// table on failure.
        /// </summary>
        public DataTable movInvent()
        {
            DataTable dt = new DataTable("tbl_movinvent");
            try
            {
                string sql = "SELECT top 0* FROM dbo.tbl_movinvent ";
                ComandoSelect = CrearComando(sql, CommandType.Text);
                Recuperar(dt);
                return dt;
            }
            catch (Exception ex)
            {
                dt.Columns.Add("codigo");
                dt.Columns.Add("mensaje");
                dt.Rows.Add("001", ex.Message);
                new System.Exception(ex.Message);
                return dt;
            }
        }
        /// <summary>
        /// Returns active causes whose description starts with descripcion, optionally narrowed to
        /// one cause code and one abbreviation, ordered by description. The SQL text is written to
        /// the event log before it runs.
        /// </summary>
        public DataTable sacarcausas(string cod_causa, string descripcion,string abrebviatura)
        {
            DataTable dt = new DataTable("tbl_tipocausa");
            try
            {
                System.Diagnostics.EventLog eventLog = new System.Diagnostics.EventLog();
                bool existeOrigen = System.Diagnostics.EventLog.SourceExists("RECEPCION");
                if (!existeOrigen) System.Diagnostics.EventLog.CreateEventSource("RECEPCION", "Application");
                eventLog.Source = "RECEPCION";
                string sql = "SELECT * FROM dbo.tbl_tipocausa WITH(NOLOCK) WHERE estado='ACTIVO' and DESCRIPCION LIKE '" + descripcion + "%' ";
                if (cod_causa.Equals("") == false)
                {
                    sql = sql + " and TIPO_CAUSA='" + cod_causa + "'";

                }
                if (abrebviatura.Equals("") == false)
                {
                    sql = sql + " and abreviatura ='" + abrebviatura + "'";

                }
                sql= sql+ " ORDER BY DESCRIPCION";
                ComandoSelect = CrearComando(sql, CommandType.Text);
                eventLog.WriteEntry("Causas" + sql, System.Diagnostics.EventLogEntryType.Warning);
                Recuperar(dt);
                return dt;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
           
        }

        /// <summary>
        /// Returns the active causes linked to movement type mov through tbl_tipomovcausa. An empty
        /// mov drops that condition, and a cause linked to several types then appears once per
        /// link.
        /// </summary>
        public DataTable sacarcausas(string mov)
        {
            DataTable dt = new DataTable("tbl_tipocausa");
            try
            {
                if (mov.Equals("") == false)
                {
                    mov = " AND m.TIPO_MOV='" + mov + "' ";
                }
                string sql =
                    "SELECT c.* FROM dbo.tbl_tipocausa c WITH(NOLOCK) INNER JOIN dbo.tbl_tipomovcausa m WITH(NOLOCK) ON c.TIPO_CAUSA = m.TIPO_CAUSA "+
                    "WHERE c.estado='ACTIVO' "+mov+" ORDER BY c.DESCRIPCION";

                ComandoSelect = CrearComando(sql, CommandType.Text);
                Recuperar(dt);
                return dt;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
         
        }

        /// <summary>
        /// Returns movement types in state ACTIVO or INACTIVO, so inactive types are included,
        /// optionally narrowed to one type and a description prefix.
        /// </summary>
        public DataTable sacarMovimientos(string tipo_movimiento,string descripcion)
        {
            DataTable dt = new DataTable("tbl_tipomov");
            try
            {
                if (tipo_movimiento.Equals("") == false)
                    tipo_movimiento = " AND TIPO_MOV='" + tipo_movimiento + "'";

                if (descripcion.Equals("") == false)
                    descripcion = " AND descripcion like'" + descripcion + "%'";
                string sql = "SELECT * FROM dbo.tbl_tipomov WITH(NOLOCK) WHERE ESTADO in('ACTIVO','INACTIVO') "+tipo_movimiento+descripcion+" ORDER BY DESCRIPCION";

                ComandoSelect = CrearComando(sql, CommandType.Text);
                Recuperar(dt);
                return dt;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }

        }

        /// <summary>
        /// Returns active movement types, optionally only one. Unlike the other queries, a failure
        /// is logged and the empty table is returned instead of an exception. moverkardex loads
        /// dtmovimientos with an empty argument, so after such a failure every vertipo lookup fails
        /// and the run ends with error set.
        /// </summary>
        public DataTable sacarMovimientos(string tipo_movimiento)
        {
            DataTable dt = new DataTable("tbl_tipomov");
            try
            {
           
                string sql =
                    "SELECT * FROM dbo.tbl_tipomov WITH(NOLOCK) WHERE ESTADO='ACTIVO' ";
                if (tipo_movimiento.Equals("") == false) sql = sql + " AND TIPO_MOV='" + tipo_movimiento + "'";
                sql=sql+" ORDER BY DESCRIPCION ";

                ComandoSelect = CrearComando(sql, CommandType.Text);
                Recuperar(dt);
                return dt;
            }
            catch (Exception ex)
            {
                new Exception(ex.Message);
                System.Diagnostics.EventLog eventLog = new System.Diagnostics.EventLog();
                bool existeOrigen = System.Diagnostics.EventLog.SourceExists("RECEPCION");
                if (!existeOrigen) System.Diagnostics.EventLog.CreateEventSource("RECEPCION", "Application");
                eventLog.Source = "RECEPCION";
                eventLog.WriteEntry("ADRECEPCION " + ex.Message + " ADRECEPCION sacarMovimientos", System.Diagnostics.EventLogEntryType.Warning);

                return dt;
            }
        }

        /// <summary>
        /// Works like sacarMovimientos(string) but adds a 'False' seleccionado column for checkbox
        /// grids, and failures are thrown.
        /// </summary>
        public DataTable SacarMovimientosChbox(string tipo_movimiento)
        {
            DataTable dt = new DataTable("tbl_tipomov");
            try
            {

                string sql =
                    "SELECT 'False' seleccionado, * FROM dbo.tbl_tipomov WITH(NOLOCK) WHERE ESTADO='ACTIVO' ";
                if (tipo_movimiento.Equals("") == false) sql = sql + " AND TIPO_MOV='" + tipo_movimiento + "'";
                sql=sql+" ORDER BY DESCRIPCION ";

                ComandoSelect = CrearComando(sql, CommandType.Text);
                Recuperar(dt);
                return dt;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }

        }
        /// <summary>
        /// Returns the movement types allowed for one cause, each with its description.
        /// </summary>
        public DataTable sacarMotivomov(string causa)
        {
            DataTable dt = new DataTable("tbl_tipomovcausa");
            try
            {
                string sql =
                    "SELECT mm.*,m.DESCRIPCION FROM dbo.tbl_tipomovcausa mm WITH(NOLOCK) INNER JOIN dbo.tbl_tipomov m WITH(NOLOCK) ON mm.TIPO_MOV = m.TIPO_MOV WHERE mm.tipo_CAUSA='" + causa + "'";

                ComandoSelect = CrearComando(sql, CommandType.Text);
                Recuperar(dt);
                return dt;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }
        /// <summary>
        /// Returns the components of kit articulo in one company, each joined to its article for
        /// the description and for existencias, returned as stock.
        /// </summary>
        public DataTable sacarArticulosKit(string compania, string articulo)
        {
            DataTable dt = new DataTable("tbl_articulo_kit");
            try
            {
                string sql =
                    "SELECT ak.*,a.descripcion,a.existencias as stock FROM dbo.tbl_articulo_kit ak WITH(NOLOCK) INNER JOIN dbo.tbl_articulos a WITH(NOLOCK) " +
                    " ON ak.Compania = a.Compania AND ak.codigo = a.codigo " +
                    "WHERE ak.Compania='" + compania + "' AND ak.cod_kit='" + articulo + "'";

                ComandoSelect = CrearComando(sql, CommandType.Text);
                Recuperar(dt);
                return dt;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// Returns the article only when it has nonzero existencias and is neither a kit nor part
        /// of one; otherwise the table is empty.
        /// </summary>
        public DataTable sacarArticulosNoKit(string articulo)
        {
            DataTable dt = new DataTable("tbl_articulos");
            try
            {
                string sql =
                    "SELECT * FROM dbo.tbl_articulos WITH(NOLOCK) WHERE existencias!=0 AND es_kit='N' AND pertenece_kit='N' AND codigo='" + articulo + "'";

                ComandoSelect = CrearComando(sql, CommandType.Text);
                Recuperar(dt);
                return dt;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// Returns the articles of one company whose codes are in articulos, which must be the
        /// quoted inside of an IN list. moverkardex passes the codes of one batch.
        /// </summary>
        public DataTable sacarArticulos(string compania, string articulos)
        {
            DataTable dt = new DataTable("tbl_articulos");
            try
            {
                string sql =
                    "SELECT * FROM dbo.tbl_articulos WHERE compania='" + compania + "' and codigo IN (" + articulos + ")";
                ComandoSelect = CrearComando(sql, CommandType.Text);
                Recuperar(dt);
                return dt;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// Returns the warehouse stock rows for one location. When articulos is exactly "''", the
        /// empty-list value moverkardex uses, the code filter is skipped and every product of the
        /// warehouse is returned; otherwise articulos is the quoted inside of an IN list.
        /// </summary>
        public DataTable sacarBodegaProducto(string compania, string sucursal, string oficina, string idbodega, string articulos)
        {
            DataTable dt = new DataTable("tbl_bodegaproducto");
            try
            {
                string sql =
                    "SELECT * FROM dbo.tbl_bodegaproducto(nolock) WHERE compania='" + compania + "' and sucursal='" + sucursal + "' and oficina='" + oficina + "' and idbodega='" + idbodega + "' ";
                
                if (articulos.Equals("''")==false)
                    sql=sql+" AND codigo IN (" + articulos + ")";

                ComandoSelect = CrearComando(sql, CommandType.Text);
                Recuperar(dt);
                return dt;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// Follows the same transaction pattern as grabar(DataTable): on any failure it rolls back
        /// and returns false, and the connection is closed in finally.
        /// </summary>
        public bool grabarconTR(DataTable dtTabla)
        {
            IDbTransaction Transaccion = CrearTransaccion();

            try
            {
                Grabar(dtTabla);
                Transaccion.Commit();
                return true;
            }
            catch (Exception)
            {
                if (Transaccion != null) 
                    Transaccion.Rollback();
                return false;
            }
            finally
            {
                if ((Transaccion != null) && (Transaccion.Connection != null))
                    Transaccion.Connection.Close();
            }
        }
        /// <summary>
        /// Saves bddeasy in one transaction, then bddCDP through ADCDP, whose returned transaction
        /// is committed or rolled back here. It then calls the COM component through GrabarXML, but
        /// only when ipserver is not blank and xml is not null. Both database transactions are
        /// rolled back unless that result contains "0001G|". Commits come last, local first, so the
        /// COM call runs outside both transactions. A null bddCDP or ipserver throws into the
        /// catch, and false is returned.
        /// </summary>
        public bool grabarconTR(DataSet bddeasy, DataSet bddCDP, String[] xml, string ipserver)
        {
            IDbTransaction Transaccion = CrearTransaccion();
            IDbTransaction TransaccionCDP = null;
            try
            {
                foreach (DataTable dtTable in bddeasy.Tables)
                {
                    Grabar(dtTable);
                }
                if (bddCDP.Tables.Count != 0) // si hay algo a guardar en la bdd consumo de datos CDP
                {
                    ADCDP adCDP = new ADCDP("RECEPCION", "CONEXIONBDDCDP");
					TransaccionCDP = adCDP.grabarcnTR(bddCDP);
                }
                if ((!ipserver.Trim().Equals("")) && (xml != null)) // si hay dato en el string xml y  que no sea vacio y nulo
                {
                    string error;
                    System.Diagnostics.EventLog eventLog = new System.Diagnostics.EventLog();
                    bool existeOrigen = System.Diagnostics.EventLog.SourceExists("RECEPCION");
                    if (!existeOrigen) System.Diagnostics.EventLog.CreateEventSource("RECEPCION", "Application");
                    eventLog.Source = "RECEPCION";
                    eventLog.WriteEntry("Antes de grabar lo de Nadia ", System.Diagnostics.EventLogEntryType.Warning);
                    // GrabarXML returns null when it fails. The Contains call below then throws,
                    // and the outer catch rolls both transactions back and returns false.
                    error = GrabarXML(xml, ipserver);
                    eventLog.WriteEntry("Funcion= " + error, System.Diagnostics.EventLogEntryType.Warning);
                    if (!(error.Contains("0001G|")))
                    {
                        if (Transaccion != null)
                            Transaccion.Rollback();
                        if (TransaccionCDP != null)
                            TransaccionCDP.Rollback();
                        eventLog.WriteEntry("Entre en Rollback public bool grabarconTR(DataSet bddeasy, DataSet bddCDP, String[] xml, string ipserver)", System.Diagnostics.EventLogEntryType.Warning);
                        return false;
                    }
                    eventLog.WriteEntry("Despues de grabar lo de Nadia 1", System.Diagnostics.EventLogEntryType.Warning);
                }
                Transaccion.Commit();
                if (TransaccionCDP != null)
                    TransaccionCDP.Commit();
                return true;
            }
            catch (Exception)
            {
                if (Transaccion != null)
                    Transaccion.Rollback();
                if (TransaccionCDP != null)
                    TransaccionCDP.Rollback();
                return false;
            }
            finally
            {
                if ((Transaccion != null) && (Transaccion.Connection != null))
                    Transaccion.Connection.Close();
                if ((TransaccionCDP != null) && (TransaccionCDP.Connection != null))
                    TransaccionCDP.Connection.Close();
            }
        }
        //nuevo graba reemplazo del bool
        public string grabarconTRstr(DataSet bddeasy, DataSet bddCDP, String[] xml, string ipserver)
        {
            // Follows the same flow as grabarconTR(DataSet, DataSet, String[], string), but
            // returns text instead of a flag. It returns "0001" when no COM call is made, the COM
            // result when one is made (containing "0001G|" on success), or "ERROR: " plus the
            // message after an exception.
            IDbTransaction Transaccion = CrearTransaccion();
            IDbTransaction TransaccionCDP = null;
            try
            {
                foreach (DataTable dtTable in bddeasy.Tables)
                {
                    Grabar(dtTable);
                }
                if (bddCDP.Tables.Count != 0) // si hay algo a guardar en la bdd consumo de datos CDP
                {
                    ADCDP adCDP = new ADCDP("RECEPCION", "CONEXIONBDDCDP");
					TransaccionCDP = adCDP.grabarcnTR(bddCDP);
                }
                // This is the result when the COM step is skipped. It lacks the "0001G|" marker
                // but is still returned after a commit.
                string error="0001";
                if ((!ipserver.Trim().Equals("")) && (xml != null)) // si hay dato en el string xml y  que no sea vacio y nulo
                {
                    System.Diagnostics.EventLog eventLog = new System.Diagnostics.EventLog();
                    bool existeOrigen = System.Diagnostics.EventLog.SourceExists("RECEPCION");
                    if (!existeOrigen) System.Diagnostics.EventLog.CreateEventSource("RECEPCION", "Application");
                    eventLog.Source = "RECEPCION";
                    eventLog.WriteEntry("Antes de grabar lo de Nadia ", System.Diagnostics.EventLogEntryType.Warning);
                    error = GrabarXML(xml, ipserver);
                    eventLog.WriteEntry("Funcion= " + error, System.Diagnostics.EventLogEntryType.Warning);
                    if (!(error.Contains("0001G|")))
                    {
                        if (Transaccion != null)
                            Transaccion.Rollback();
                        if (TransaccionCDP != null)
                            TransaccionCDP.Rollback();
                        eventLog.WriteEntry("Entre en Rollback public string grabarconTRstr(DataSet bddeasy, DataSet bddCDP, String[] xml, string ipserver)", System.Diagnostics.EventLogEntryType.Warning);
                        return error;
                    }
                    eventLog.WriteEntry("Despues de grabar lo de Nadia 2", System.Diagnostics.EventLogEntryType.Warning);
                }
                Transaccion.Commit();
                if (TransaccionCDP != null)
                    TransaccionCDP.Commit();
                return error;
            }
            catch (Exception e)
            {
                if (Transaccion != null)
                    Transaccion.Rollback();
                if (TransaccionCDP != null)
                    TransaccionCDP.Rollback();
                return "ERROR: "+e.Message;
            }
            finally
            {
                if ((Transaccion != null) && (Transaccion.Connection != null))
                    Transaccion.Connection.Close();
                if ((TransaccionCDP != null) && (TransaccionCDP.Connection != null))
                    TransaccionCDP.Connection.Close();
            }
        }

        /// <summary>
        /// Works like grabarconTRstr, but passes esSuministro to the GrabarXML overload that
        /// chooses the value of the last COM argument.
        /// </summary>
        public string grabarconTRstrSuministros(DataSet bddeasy, DataSet bddCDP, string[] xml, string ipserver, bool esSuministro)
        {
            IDbTransaction Transaccion = CrearTransaccion();
            IDbTransaction TransaccionCDP = null;
            try
            {
                foreach (DataTable dtTable in bddeasy.Tables)
                {
                    Grabar(dtTable);
                }
                if (bddCDP.Tables.Count != 0) // si hay algo a guardar en la bdd consumo de datos CDP
                {
                    ADCDP adCDP = new ADCDP("RECEPCION", "CONEXIONBDDCDP");
                    TransaccionCDP = adCDP.grabarcnTR(bddCDP);
                }
                string error = "0001";
                if ((!ipserver.Trim().Equals("")) && (xml != null)) // si hay dato en el string xml y  que no sea vacio y nulo
                {
                    System.Diagnostics.EventLog eventLog = new System.Diagnostics.EventLog();
                    bool existeOrigen = System.Diagnostics.EventLog.SourceExists("RECEPCION");
                    if (!existeOrigen) System.Diagnostics.EventLog.CreateEventSource("RECEPCION", "Application");
                    eventLog.Source = "RECEPCION";
                    eventLog.WriteEntry("Antes de grabar lo de Nadia ", System.Diagnostics.EventLogEntryType.Warning);
                    eventLog.WriteEntry("Parametro transaccion:"+esSuministro, System.Diagnostics.EventLogEntryType.Warning);
                    error = GrabarXML(xml, ipserver,esSuministro);
                    eventLog.WriteEntry("Funcion= " + error, System.Diagnostics.EventLogEntryType.Warning);
                    if (!(error.Contains("0001G|")))
                    {
                        if (Transaccion != null)
                            Transaccion.Rollback();
                        if (TransaccionCDP != null)
                            TransaccionCDP.Rollback();
                        eventLog.WriteEntry("Entre en Rollback public string grabarconTRstr(DataSet bddeasy, DataSet bddCDP, String[] xml, string ipserver)", System.Diagnostics.EventLogEntryType.Warning);
                        return error;
                    }
                    eventLog.WriteEntry("Despues de grabar lo de Nadia 2", System.Diagnostics.EventLogEntryType.Warning);
                }
                Transaccion.Commit();
                if (TransaccionCDP != null)
                    TransaccionCDP.Commit();
                return error;
            }
            catch (Exception e)
            {
                if (Transaccion != null)
                    Transaccion.Rollback();
                if (TransaccionCDP != null)
                    TransaccionCDP.Rollback();
                return "ERROR: " + e.Message;
            }
            finally
            {
                if ((Transaccion != null) && (Transaccion.Connection != null))
                    Transaccion.Connection.Close();
                if ((TransaccionCDP != null) && (TransaccionCDP.Connection != null))
                    TransaccionCDP.Connection.Close();
            }
        }
        /// <summary>
        /// Works like grabarconTR with CDP, plus the caller's trns. Commits go local, then CDP,
        /// then trns, and every failure path rolls back whichever of the three exist. The
        /// connection of trns is closed in finally as well, so the caller's transaction is finished
        /// when this returns.
        /// </summary>
        public bool grabarconTRCDPATR(DataSet bddeasy, DataSet bddCDP, IDbTransaction trns, String[] xml, string ipserver)
        {
            IDbTransaction Transaccion = CrearTransaccion();
            IDbTransaction TransaccionCDP = null;
            IDbTransaction TransaccionATR = null;
            try
            {
                TransaccionATR = trns;
                foreach (DataTable dtTable in bddeasy.Tables)
                {
                    Grabar(dtTable);
                }
                if (bddCDP.Tables.Count != 0) // si hay algo a guardar en la bdd consumo de datos CDP
                {
                    ADCDP adCDP = new ADCDP("RECEPCION", "CONEXIONBDDCDP");
                    TransaccionCDP = adCDP.grabarcnTR(bddCDP);
                }
                if ((!ipserver.Trim().Equals("")) && (xml != null)) // si hay dato en el string xml y  que no sea vacio y nulo
                {
                    System.Diagnostics.EventLog eventLog = new System.Diagnostics.EventLog();
                    bool existeOrigen = System.Diagnostics.EventLog.SourceExists("RECEPCION");
                    if (!existeOrigen) System.Diagnostics.EventLog.CreateEventSource("RECEPCION", "Application");
                    eventLog.Source = "RECEPCION";
                    eventLog.WriteEntry("Antes de grabar lo de Nadia ", System.Diagnostics.EventLogEntryType.Warning);
                    string error = GrabarXML(xml, ipserver);
                    eventLog.WriteEntry("Funcion= " + error, System.Diagnostics.EventLogEntryType.Warning);
                    if (!(error.Contains("0001G|")))
                    {
                        if (Transaccion != null)
                            Transaccion.Rollback();
                        if (TransaccionCDP != null)
                            TransaccionCDP.Rollback();
                        if (TransaccionATR != null)
                            TransaccionATR.Rollback();
                        eventLog.WriteEntry("Entre en Rollback public bool grabarconTRCDPATR(DataSet bddeasy, DataSet bddCDP, IDbTransaction trns, String[] xml, string ipserver)", System.Diagnostics.EventLogEntryType.Warning);
                        return false;
                    }
                    eventLog.WriteEntry("Despues de grabar lo de Nadia 3", System.Diagnostics.EventLogEntryType.Warning);
                }
                Transaccion.Commit();
                if (TransaccionCDP != null)
                    TransaccionCDP.Commit();
                if (TransaccionATR != null)
                    TransaccionATR.Commit();
                return true;
            }
            catch (Exception)
            {
                if (Transaccion != null)
                    Transaccion.Rollback();
                if (TransaccionCDP != null)
                    TransaccionCDP.Rollback();
                if (TransaccionATR != null)
                    TransaccionATR.Rollback();
                return false;
            }
            finally
            {
                if ((Transaccion != null) && (Transaccion.Connection != null))
                    Transaccion.Connection.Close();
                if ((TransaccionCDP != null) && (TransaccionCDP.Connection != null))
                    TransaccionCDP.Connection.Close();
                if ((TransaccionATR != null) && (TransaccionATR.Connection != null))
                    TransaccionATR.Connection.Close();
            }
        }

        /// <summary>
        /// String-returning version of grabarconTRCDPATR. It gives the same results as
        /// grabarconTRstr: "0001", the COM result, or "ERROR: " plus the message.
        /// </summary>
        public string grabarconTRCDPATRstr(DataSet bddeasy, DataSet bddCDP, IDbTransaction trns, String[] xml, string ipserver)
        {
            IDbTransaction Transaccion = CrearTransaccion();
            IDbTransaction TransaccionCDP = null;
            IDbTransaction TransaccionATR = null;
            try
            {
                TransaccionATR = trns;
                foreach (DataTable dtTable in bddeasy.Tables)
                {
                    Grabar(dtTable);
                }
                if (bddCDP.Tables.Count != 0) // si hay algo a guardar en la bdd consumo de datos CDP
                {
                    ADCDP adCDP = new ADCDP("RECEPCION", "CONEXIONBDDCDP");
                    TransaccionCDP = adCDP.grabarcnTR(bddCDP);
                }
                string error="0001";
                if ((!ipserver.Trim().Equals("")) && (xml != null)) // si hay dato en el string xml y  que no sea vacio y nulo
                {
                    System.Diagnostics.EventLog eventLog = new System.Diagnostics.EventLog();
                    bool existeOrigen = System.Diagnostics.EventLog.SourceExists("RECEPCION");
                    if (!existeOrigen) System.Diagnostics.EventLog.CreateEventSource("RECEPCION", "Application");
                    eventLog.Source = "RECEPCION";
                    eventLog.WriteEntry("Antes de grabar lo de Nadia ", System.Diagnostics.EventLogEntryType.Warning);
                    error = GrabarXML(xml, ipserver);
                    eventLog.WriteEntry("Funcion= " + error, System.Diagnostics.EventLogEntryType.Warning);
                    if (!(error.Contains("0001G|")))
                    {
                        if (Transaccion != null)
                            Transaccion.Rollback();
                        if (TransaccionCDP != null)
                            TransaccionCDP.Rollback();
                        if (TransaccionATR != null)
                            TransaccionATR.Rollback();
                        eventLog.WriteEntry("Entre en Rollback public string grabarconTRCDPATRstr(DataSet bddeasy, DataSet bddCDP, IDbTransaction trns, String[] xml, string ipserver)", System.Diagnostics.EventLogEntryType.Warning);
                        return error;
                    }
                    eventLog.WriteEntry("Despues de grabar lo de Nadia 4", System.Diagnostics.EventLogEntryType.Warning);
                }
                Transaccion.Commit();
                if (TransaccionCDP != null)
                    TransaccionCDP.Commit();
                if (TransaccionATR != null)
                    TransaccionATR.Commit();
                return error;
            }
            catch (Exception e)
            {
                if (Transaccion != null)
                    Transaccion.Rollback();
                if (TransaccionCDP != null)
                    TransaccionCDP.Rollback();
                if (TransaccionATR != null)
                    TransaccionATR.Rollback();
                return "ERROR: "+e.Message;
            }
            finally
            {
                if ((Transaccion != null) && (Transaccion.Connection != null))
                    Transaccion.Connection.Close();
                if ((TransaccionCDP != null) && (TransaccionCDP.Connection != null))
                    TransaccionCDP.Connection.Close();
                if ((TransaccionATR != null) && (TransaccionATR.Connection != null))
                    TransaccionATR.Connection.Close();
            }
        }
        /// <summary>
        /// Builds the 16 arguments with ObtenerArgumentosXML, creates the COM class named below on
        /// server ip_servidor through Interaction.CreateObject, late-binds f_LlamadaPreviaCrearCXP
        /// with CallByName and returns the result as text. A null argument array returns "error al
        /// sacar argumentos", which lacks the success marker, so callers roll back. Any exception,
        /// including one from a null result, is logged and becomes a null return.
        /// </summary>
        public String GrabarXML(string[] XML, string ip_servidor) 
        {
            System.Diagnostics.EventLog eventLog = new System.Diagnostics.EventLog();
            bool existeOrigen = System.Diagnostics.EventLog.SourceExists("RECEPCION");
            if (!existeOrigen) System.Diagnostics.EventLog.CreateEventSource("RECEPCION", "Application");
            eventLog.Source = "RECEPCION";
            try
            {
                object[] argumentos=ObtenerArgumentosXML(XML);
                if (argumentos != null)//si ha sacado bien los argumentos
                {
                    eventLog.WriteEntry("Grabar xml antes de instanciar", System.Diagnostics.EventLogEntryType.Warning);
                    object objComponente = Microsoft.VisualBasic.Interaction.CreateObject("CM_EasyGestion.clsPagos", ip_servidor);
                    eventLog.WriteEntry("Grabar xml despues de instancias y antes de llamar funcion", System.Diagnostics.EventLogEntryType.Warning);
                    object resultado = Microsoft.VisualBasic.Interaction.CallByName(objComponente, "f_LlamadaPreviaCrearCXP", Microsoft.VisualBasic.CallType.Method, argumentos);
                    eventLog.WriteEntry("Grabar xml despues de llamar funcion", System.Diagnostics.EventLogEntryType.Warning);
                    // Releases the COM reference after the call returns, when the object is a COM
                    // wrapper.
                    if (System.Runtime.InteropServices.Marshal.IsComObject(objComponente))
                        System.Runtime.InteropServices.Marshal.ReleaseComObject(objComponente);
                    return resultado.ToString();
                }
                else
                    return "error al sacar argumentos";
            }
            catch (Exception e)
            {
                eventLog.WriteEntry("Grabar xml " + e.Message, System.Diagnostics.EventLogEntryType.Warning);
                return null;
            }
        }

        /// <summary>
        /// Maps the caller's values onto a fixed 16-slot argument array. Slots 4 and 5 always hold
        /// false and "N", and the values flow around them: xml[0..3] fill slots 0-3 and xml[4]
        /// onward fill slots 6-15. Slots not reached get "", and slot 15 gets "19" when no value
        /// reached it. Example: six values a..f put e in slot 6 and f in slot 7, slots 8-14 become
        /// "" and slot 15 becomes "19".
        /// </summary>
        private object[] ObtenerArgumentosXML(string[] xml)
        {
            int cont = 0;
            try
            {
                object[]argumentos=new object[16];
                foreach (string valorcliente in xml)
                {
                    // When the fifth value arrives, both fixed slots are written and cont jumps to
                    // 6 before the value is stored, so that value lands in slot 6.
                    if (cont == 4)
                    {
                        argumentos[cont] = false;
                        cont++;
                    }
                    if (cont == 5)
                    {
                        argumentos[cont] = "N";
                        cont++;
                    }
                    if (cont != 4 && cont!=5)
                        argumentos[cont] = valorcliente;
                    cont++;
                }
                // The tail loop runs only when fewer than 14 values were given. With exactly 14,
                // slot 15 keeps the caller's last value. With 15 or more, the store goes past slot
                // 15, the exception is caught and null is returned.
                for (int pos = cont; pos < 16; pos++)
                {
                    if (pos == 4)
                    {
                        argumentos[pos] = false;
                    }
                    if (pos == 5)
                    {
                        argumentos[pos] = "N";
                    }
                    // Slots 4 and 5 already hold their fixed values, so the else branch must not
                    // overwrite them with "".
                    if (pos == 15){
                        argumentos[pos] = "19";
                    }
                    else
                        if (pos != 4 && pos != 5) argumentos[pos] = "";
                }
                return argumentos;
            }
            catch (Exception e)
            {
                System.Diagnostics.EventLog eventLog = new System.Diagnostics.EventLog();
                bool existeOrigen = System.Diagnostics.EventLog.SourceExists("RECEPCION");
                if (!existeOrigen) System.Diagnostics.EventLog.CreateEventSource("RECEPCION", "Application");
                eventLog.Source = "RECEPCION";
                eventLog.WriteEntry("Error " +cont+"  " +e.Message, System.Diagnostics.EventLogEntryType.Warning);
                return null;
            }
        }

        /// <summary>
        /// Works like GrabarXML(string[], string), but builds the arguments with the overload that
        /// sets slot 15 from esSuministros.
        /// </summary>
        public String GrabarXML(string[] XML, string ip_servidor, bool esSuministros)
        {
            System.Diagnostics.EventLog eventLog = new System.Diagnostics.EventLog();
            bool existeOrigen = System.Diagnostics.EventLog.SourceExists("RECEPCION");
            if (!existeOrigen) System.Diagnostics.EventLog.CreateEventSource("RECEPCION", "Application");
            eventLog.Source = "RECEPCION";
            try
            {
                object[] argumentos = ObtenerArgumentosXML(XML, esSuministros);
                if (argumentos != null)//si ha sacado bien los argumentos
                {
                    eventLog.WriteEntry("Grabar xml antes de instanciar", System.Diagnostics.EventLogEntryType.Warning);
                    object objComponente = Microsoft.VisualBasic.Interaction.CreateObject("CM_EasyGestion.clsPagos", ip_servidor);
                    eventLog.WriteEntry("Grabar xml despues de instancias y antes de llamar funcion", System.Diagnostics.EventLogEntryType.Warning);
                    object resultado = Microsoft.VisualBasic.Interaction.CallByName(objComponente, "f_LlamadaPreviaCrearCXP", Microsoft.VisualBasic.CallType.Method, argumentos);
                    eventLog.WriteEntry("Grabar xml despues de llamar funcion", System.Diagnostics.EventLogEntryType.Warning);
                    if (System.Runtime.InteropServices.Marshal.IsComObject(objComponente))
                        System.Runtime.InteropServices.Marshal.ReleaseComObject(objComponente);
                    return resultado.ToString();
                }
                else
                    return "error al sacar argumentos";
            }
            catch (Exception e)
            {
                eventLog.WriteEntry("Grabar xml " + e.Message, System.Diagnostics.EventLogEntryType.Warning);
                return null;
            }
        }

        /// <summary>
        /// Uses the same slot mapping as ObtenerArgumentosXML(string[]), except for slot 15. When
        /// the tail loop fills it, slot 15 becomes "26" if esSuministros is true and "19"
        /// otherwise; with 14 values the caller's own value stays. The final slot is written to the
        /// event log before returning.
        /// </summary>
        private object[] ObtenerArgumentosXML(string[] xml, bool esSuministros)
        {
            System.Diagnostics.EventLog eventLog = new System.Diagnostics.EventLog();
            bool existeOrigen = System.Diagnostics.EventLog.SourceExists("RECEPCION");
            if (!existeOrigen) System.Diagnostics.EventLog.CreateEventSource("RECEPCION", "Application");
            eventLog.Source = "RECEPCION";
            int cont = 0;
            try
            {
                object[] argumentos = new object[16];
                foreach (string valorcliente in xml)
                {
                    if (cont == 4)
                    {
                        argumentos[cont] = false;
                        cont++;
                    }
                    if (cont == 5)
                    {
                        argumentos[cont] = "N";
                        cont++;
                    }
                    if (cont != 4 && cont != 5)
                        argumentos[cont] = valorcliente;
                    cont++;
                }
                for (int pos = cont; pos < 16; pos++)
                {
                    if (pos == 4)
                    {
                        argumentos[pos] = false;
                    }
                    if (pos == 5)
                    {
                        argumentos[pos] = "N";
                    }
                    if (pos == 15 && esSuministros)
                    {
                        argumentos[pos] = "26";
                    }
                    else
                    if (pos == 15 && !esSuministros)
                    {
                        argumentos[pos] = "19";
                    }
                    else
                        if (pos != 4 && pos != 5) argumentos[pos] = "";
                }
                eventLog.WriteEntry("Parametro transaccion:"+argumentos[15].ToString(), System.Diagnostics.EventLogEntryType.Warning);
                return argumentos;
            }
            catch (Exception e)
            {
                eventLog.WriteEntry("Error " + cont + "  " + e.Message, System.Diagnostics.EventLogEntryType.Warning);
                return null;
            }
        }

        /// <summary>
        /// Saves without opening a transaction here. Failures are rethrown as EasyExcepcion with
        /// the original as the inner exception, unlike the grabar methods, which return false.
        /// </summary>
        public bool grabarsinTR(DataTable dtPrueba)
        {
            try 
            {
                Grabar(dtPrueba);
                return true;
            }
            catch (Exception ex) 
            {
                throw new EasyExcepcion("Error al Grabar ", ex);
            }
            
        }

        /// <summary>
        /// Returns active (estado 'A') warehouse stock rows for a set of codes. codigos is wrapped
        /// in one pair of quotes, so several codes must be joined as "A1','B2" to become IN
        /// ('A1','B2'), and a single code is passed bare.
        /// </summary>
        public DataTable ObtenerArticulosBodegaProductos(string idBodega,string Oficina,string Sucursal,string codigos)
        {
            DataTable dt = new DataTable("tbl_bodegaproducto");
            try
            {
               string sql=
                   "SELECT * FROM dbo.tbl_bodegaproducto WITH (nolock) WHERE idbodega='" + idBodega + "' AND sucursal='" + Sucursal + "' and  oficina='" + Oficina + "' and codigo in ('" + codigos + "') and estado='A'";
                
                ComandoSelect = CrearComando(sql,CommandType.Text);
                Recuperar(dt);
                return dt;

            }
            catch(Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// Returns the articles of one company with linea not 0 whose codes are in codigos, quoted
        /// the same way as in ObtenerArticulosBodegaProductos.
        /// </summary>
        public DataTable SacarArticulosExistentes(string compania, string codigos)
        {
            DataTable dt = new DataTable("tbl_articulos");
            try
            {
                string sql = "select * from tbl_articulos with(nolock) where linea!=0 and compania='" + compania + "' and codigo in ('" + codigos + "')";

                ComandoSelect = CrearComando(sql, CommandType.Text);
                Recuperar(dt);

                return dt;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }
        /// <summary>
        /// Saves an order and its removed-articles record in one transaction. Table 0 of each
        /// DataSet is a header and table 1 a detail, and they are copied first, so the caller's
        /// tables stay untouched. Nothing is saved when the order header has no rows, yet the empty
        /// transaction is still committed and true is returned. Failures, including a missing table
        /// index, roll back and surface as EasyExcepcion.
        /// </summary>
        public bool grabarPedidosValravioEasySoft(DataSet dsPedido, DataSet dsArtElimi)
        {
            IDbTransaction Transaccion = CrearTransaccion();
            // The connection is captured before the try, so finally can close it whatever Commit
            // or Rollback leave on the transaction.
            IDbConnection conexion = Transaccion.Connection;

            try
            {
                DataTable dtCabecera = dsPedido.Tables[0].Copy();
                DataTable dtDetalle = dsPedido.Tables[1].Copy();

                DataTable dtCabeceraArtEli = dsArtElimi.Tables[0].Copy();
                DataTable dtDetalleEli = dsArtElimi.Tables[1].Copy();

                if (dtCabecera.Rows.Count > 0)
                {
                    Grabar(dtCabecera); //cabecera del pedido
                    Grabar(dtDetalle); // detalle pedido

                    // The removed-articles header is saved whenever the order header has rows; its
                    // detail is saved only when it has rows.
                    Grabar(dtCabeceraArtEli); // cabecera de los articlos eliminados

                    if (dtDetalleEli.Rows.Count > 0)
                        Grabar(dtDetalleEli);  //si existe articulos eliminados
                    
                }
                Transaccion.Commit();
               return true;
            }
            catch (Exception ex)
            {
                if (Transaccion != null) Transaccion.Rollback();
                throw new EasyExcepcion("Error al Grabar ", ex);
            }
            finally
            {
                conexion.Close();
            }
        }

        /// <summary>
        /// Returns the next order number for type 'TA'. numero_orden_compra is converted to BIGINT
        /// before MAX, so the ordering is numeric; as text, '9' would rank above '10'. The result
        /// is parsed as an int, so it must fit in an int.
        /// </summary>
        public int sacarUltimoIdPedidoPuntualAUT()
        {
            DataTable dt = new DataTable("tbl_ordencompra");
            try
            {
                string sql = "SELECT ISNULL(MAX(CONVERT(BIGINT,numero_orden_compra)),0)+1 FROM dbo.tbl_ordencompra with(nolock) where tipo='TA'";
                ComandoSelect = CrearComando(sql, CommandType.Text);
                Recuperar(dt);


                DataRow[] filas = dt.Select();

                string maximo = filas[0].ItemArray[0].ToString();
                if (maximo.Equals("")) return 1;
                else return int.Parse(maximo);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }        
        }

        /// <summary>
        /// Returns the header of order numerocompra of type 'TM' while it is still in state
        /// INCOMPLETA; other states give an empty table.
        /// </summary>
        public DataTable sacarPedidoPuntualnumero(string numerocompra)
        {
            DataTable dt = new DataTable("tbl_ordencompra");
            try
            {
                string sql = "SELECT * FROM dbo.tbl_ordencompra WITH(NOLOCK) WHERE tipo='TM' AND estado='INCOMPLETA' AND numero_orden_compra='" + numerocompra + "'";

                ComandoSelect = CrearComando(sql, CommandType.Text);
                Recuperar(dt);
                return dt;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// Returns all 'TM' detail lines of one order.
        /// </summary>
        public DataTable sacarPedidoPuntualDetalle(string numero_orden)
        {
            DataTable dt = new DataTable("tbl_ordencompra_detalle");
            try
            {
                string sql = "SELECT * FROM dbo.tbl_ordencompra_detalle WITH(NOLOCK) WHERE tipo='TM' and numero_orden_compra='" + numero_orden + "'";
                ComandoSelect = CrearComando(sql, CommandType.Text);
                Recuperar(dt);
                return dt;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// Returns the next id_orden_compra_detalle across all orders: the highest value plus one,
        /// or 1 when the table is empty.
        /// </summary>
        public int sacarUltimoIdPedidoPuntualDetalle()
        {
            DataTable dt = new DataTable("tbl_ordencompra_detalle");
            try
            {
                string sql = "SELECT ISNULL(MAX(id_orden_compra_detalle),0)+1 FROM dbo.tbl_ordencompra_detalle WITH(NOLOCK)";
                ComandoSelect = CrearComando(sql, CommandType.Text);
                Recuperar(dt);


                DataRow[] filas = dt.Select();

                string maximo = filas[0].ItemArray[0].ToString();
                if (maximo.Equals("")) return 1;
                else return int.Parse(maximo);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// Moves detail rows from one invoice number to another. For each row of dtrecdetfact it
        /// changes NUM_FACT from FACTANTERIOR to FACTACTUAL for the matching IDRECIBIR and
        /// IDRECIBIRDETALLE, but only while ESTADO is 'PENDIENTE'. Rows that match nothing change
        /// nothing and raise no error. All updates share one transaction, so one failure undoes
        /// them all and returns false.
        /// </summary>
        public bool guardarCambioFact(DataTable dtrecdetfact)
        {
            IDbTransaction Transaccion = CrearTransaccion();
            string sql = "";
            try
            {
                foreach (DataRow fila in dtrecdetfact.Rows)
                {
                    sql = "UPDATE dbo.RM_RECIBIR_DETALLE_FACTURA SET " +
                        "NUM_FACT='" + fila["FACTACTUAL"] + "' " + "WHERE IDRECIBIR='" + fila["IDRECIBIR"] + "' " +
                        "AND IDRECIBIRDETALLE='" + fila["IDRECIBIRDETALLE"] + "' AND NUM_FACT='" + fila["FACTANTERIOR"] + "' AND ESTADO='PENDIENTE'";
                    // The update runs through ComandoSelect and EjecutarNoQuery, the same command
                    // slot the queries use.
                    base.ComandoSelect = base.CrearComando(sql, System.Data.CommandType.Text);
                    base.EjecutarNoQuery(base.ComandoSelect);
                }
                Transaccion.Commit();
 

                return true;
            }
            catch (Exception)
            {
                if (Transaccion != null) Transaccion.Rollback();
                return false;
            }
            finally
            {
                if ((Transaccion != null) && (Transaccion.Connection != null))
                    Transaccion.Connection.Close();
            }
        }

        /// <summary>
        /// Returns active companies with the name and URL of their 'ws_bodega' and 'ws_puntoventa'
        /// services, each fetched by a correlated subquery, plus a '-1' '[Seleccionar]' row. The
        /// outer join yields one row per matching service row, so a company can appear more than
        /// once. Each subquery uses DISTINCT and must produce at most one value, or the query
        /// fails.
        /// </summary>
        public System.Data.DataTable CargarEmpresa()
        {
            System.Data.DataTable dt = new System.Data.DataTable("Empresa");
            string sql = "  select e.pem_codigo,e.pem_nombre, " +
                "(select distinct es1.pes_nombre " +
                "  from GE_PAR_Empresas as e1 with(nolock) " +
                " inner join [dbo].[GE_PAR_EmpresasIpServicios] as es1 with(nolock) " +
                " on e1.pem_codigo=es1.pem_codigo and e1.pem_estado='Activo' and es1.pes_nombre in('ws_bodega') " +
                " and es1.pes_estado='ACTIVO' and  e1.pem_codigo=e.pem_codigo) " +
                " as pes_nombre, " +
                "(select distinct es2.pes_ip_url  from GE_PAR_Empresas as e2 with(nolock) " +
                "inner join [dbo].[GE_PAR_EmpresasIpServicios] as es2 with(nolock) " +
                " on e2.pem_codigo=es2.pem_codigo and e2.pem_estado='Activo' and es2.pes_nombre in('ws_bodega') " +
                " and es2.pes_estado='ACTIVO' and e2.pem_codigo=e.pem_codigo) as pes_ip_url, " +
                " (select distinct es2.pes_nombre  " +
                "   from GE_PAR_Empresas as e1 with(nolock) " +
                "inner join [dbo].[GE_PAR_EmpresasIpServicios] as es2 with(nolock) " +
                " on e1.pem_codigo=es2.pem_codigo and e1.pem_estado='Activo' and es2.pes_nombre in('ws_puntoventa') " +
                " and es2.pes_estado='ACTIVO' and e1.pem_codigo=e.pem_codigo) as pes_nombre1, " +
                " (select distinct es2.pes_ip_url  from GE_PAR_Empresas as e2 with(nolock) " +
                "inner join [dbo].[GE_PAR_EmpresasIpServicios] as es2 with(nolock) " +
                " on e2.pem_codigo=es2.pem_codigo and e2.pem_estado='Activo' and es2.pes_nombre in('ws_puntoventa') " +
                " and es2.pes_estado='ACTIVO' and " +
                " e2.pem_codigo=e.pem_codigo) as pes_ip_url1  " +
                " from GE_PAR_Empresas as e with(nolock) " +
                "inner join [dbo].[GE_PAR_EmpresasIpServicios] as es with(nolock) " +
                " on e.pem_codigo=es.pem_codigo and e.pem_estado='Activo' " +
                "  and es.pes_nombre in('es_bodega','ws_puntoventa') " +
                "  union all " +
                "  select '-1','[Seleccionar]' ,'','','',''";
            try
            {
                ComandoSelect = CrearComando(sql, System.Data.CommandType.Text);
                Recuperar(dt);
                return dt;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// Returns the active 'ws_bodega' service rows, each tagged PRINCIPAL when its company code
        /// appears in pv_ipservidor and SECUNDARIO otherwise. It returns null instead of throwing
        /// when the query fails.
        /// </summary>
        public System.Data.DataTable obtenerTipoEmpresas()
        {
            string sql = @"select case when e.pem_codigo in (select pem_codigo 
					                                            from pv_ipservidor)
				                    then 'PRINCIPAL' 
				                    else 'SECUNDARIO' end tipoEmpresa, 
                    ei.* from [dbo].[GE_PAR_Empresas] e
                    inner join [GE_PAR_EmpresasIpServicios] ei
                    on e.pem_codigo = ei.pem_codigo 
                    where pem_estado = 'ACTIVO' and pes_nombre = 'ws_bodega' ";
            try
            {
                System.Data.DataTable dt = new System.Data.DataTable("GE_PAR_Empresas");
                ComandoSelect = CrearComando(sql, System.Data.CommandType.Text);
                Recuperar(dt);
                return dt;
            }
            catch 
            {

                return null;
            }
        }
        public System.Data.DataTable CargarBodegas()
        {
            System.Data.DataTable dt = new System.Data.DataTable("tbl_bodegas");
            // Returns the warehouses of office '001' plus a placeholder row of 25 literal values.
            // UNION ALL with SELECT * requires tbl_bodegas to have exactly 25 columns of
            // compatible types in that order.
            string sql = "SELECT * FROM tbl_bodegas AS tb WITH(NOLOCK)"+
                "WHERE tb.Oficina='001' "+
                "UNION ALL "+
                "SELECT '-1','-1','-1','-1','[Seleccionar]','','0','',0,0,0,'0.00',0,0,'0.00','','','','','','N','1900-01-01','','1900-01-01',''";
            try
            {
                ComandoSelect = CrearComando(sql, System.Data.CommandType.Text);
                Recuperar(dt);
                return dt;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }
        public System.Data.DataTable CargarBodegasTodos()
        {
            System.Data.DataTable dt = new System.Data.DataTable("tbl_bodegas");
            string sql = "SELECT '0' AS idBodega, '[TODOS]' AS nombre " + 
            " UNION ALL SELECT idbodega,Nombre FROM dbo.tbl_bodegas AS b WITH(NOLOCK) " + 
            " WHERE oficina='001' AND Sucursal='004'";
            try
            {
                ComandoSelect = CrearComando(sql, System.Data.CommandType.Text);
                Recuperar(dt);
                return dt;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }
        /// <summary>
        /// Returns stock per code and warehouse. When the warehouse's transfer parameter row has
        /// pbt_estado 'A', reserved units are subtracted, so existencias 50 and reservados 8 give
        /// 42; otherwise existencias is returned as is. The inner join drops warehouses with no row
        /// in PL_PAR_TransferenciasBodegas. codigoArticulos is the quoted inside of an IN list.
        /// </summary>
        public System.Data.DataTable stockProductos(string codigoArticulos, string oficina, string sucursal, string idBodega)
        { 
            string sql = " SELECT CODIGO,IDBODEGA, case when tb.pbt_estado='A' then (existencias-reservados) else	existencias end as existencias" +
            " FROM dbo.tbl_bodegaproducto as bp with(nolock) " +
            " inner join PL_PAR_TransferenciasBodegas as tb with(nolock) " +
            " on tb.ptb_id_bodega=bp.idbodega " + 
            " and  tb.ptb_id_oficina=bp.oficina " +
            " WHERE oficina='" + oficina + "' AND sucursal='" + sucursal + "' AND idbodega='" + idBodega + "' AND codigo IN(" + codigoArticulos + ")";
            System.Data.DataTable dt = new System.Data.DataTable("tbl_stockProductos");
            try
            {
                ComandoSelect = CrearComando(sql, System.Data.CommandType.Text);
                Recuperar(dt);
                return dt;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }        
        }
        /// <summary>
        /// Applies the same stock rule as stockProductos to a single code and returns it as a
        /// number. It returns -1 when there is no row and -999 on any failure, including stock text
        /// that long.Parse rejects.
        /// </summary>
        public long stockProductoRemoto(string codigoArticulo, string oficina, string sucursal, string idBodega, string ipWebService)
        {
            try
            {
                string sql = "SELECT case when tb.pbt_estado='A' then (existencias-reservados) else	"+
                    "     existencias end as existencias "+
                    " FROM dbo.tbl_bodegaproducto as bp with(nolock) " +
                    " inner join PL_PAR_TransferenciasBodegas as tb with(nolock) " +
                    " on tb.ptb_id_bodega=bp.idbodega " +
                    " and  tb.ptb_id_oficina=bp.oficina " +
                    " WHERE oficina='" + oficina + "' AND sucursal='" + sucursal + "' AND idbodega='" + idBodega + "' AND codigo IN('" + codigoArticulo + "')";
                System.Data.DataTable dt = new System.Data.DataTable("tbl_Stock");
                ComandoSelect = CrearComando(sql, System.Data.CommandType.Text);
                Recuperar(dt);
                if (dt.Rows.Count > 0)
                {
                    return long.Parse(dt.Rows[0]["existencias"].ToString());
                }
                else
                {
                    return -1;
                }
            }
            catch (Exception)
            {
                 
                return -999;
            }
        
        }

        /// <summary>
        /// Returns the valor_POS of one article: -1 when the code is unknown and -999 on any
        /// failure.
        /// </summary>
        public long valor_Pos_ArticuloRemoto(string codigoArticulo, string ipWebService)
        {
            try
            {
                string sql = "SELECT valor_POS FROM dbo.tbl_articulos AS a WITH(NOLOCK)" +
                    "WHERE a.codigo='" + codigoArticulo + "'";
                System.Data.DataTable dt = new System.Data.DataTable("tbl_ValorPos");
                ComandoSelect = CrearComando(sql, System.Data.CommandType.Text);
                Recuperar(dt);
                if (dt.Rows.Count > 0)
                {
                    return long.Parse(dt.Rows[0]["valor_POS"].ToString());
                }
                else
                {
                    return -1;
                }
            }
            catch (Exception)
            {
                
                return -999;
            }
        }

        /// <summary>
        /// Reserves the units of a return in the source warehouse at a fixed office and branch, in
        /// one transaction. Each row's reservation is CANTIDADFRAC + CANTIDAD × valor_pos, so 3
        /// packs and 4 loose units with valor_pos 12 add 40 to reservados. It returns "OK" after
        /// the commit, or null after a rollback when anything fails.
        /// </summary>
        public string reservarArticulos(System.Data.DataTable dtDevolucionDet, string bodegaOrigen)
        {
            IDbTransaction Transaccion = CrearTransaccion();
            IDbConnection conexion = Transaccion.Connection;
            try
            {

                long cantidad = 0;
                long cantidadFrac = 0;
                long valor_pos = 0;
                string articulos = "";
                // Builds a quoted IN list of all PR_COD values so their valor_pos can be fetched
                // in one query. With no rows the list is empty, valor_Pos_Articulos returns null
                // and the next line throws, which ends in the rollback path.
                for (int i = 0; i < dtDevolucionDet.Rows.Count; i++)
                {
                    if (articulos == "")
                    {
                        articulos = "'" + dtDevolucionDet.Rows[i]["PR_COD"].ToString() + "'";
                    }
                    else
                    {
                        articulos = articulos + ",'" + dtDevolucionDet.Rows[i]["PR_COD"].ToString() + "'";
                    }
                }
                DataTable dtArtPos = valor_Pos_Articulos(articulos);
                dtArtPos.PrimaryKey = new DataColumn[] { dtArtPos.Columns["codigo"] };
                for (int i = 0; i < dtDevolucionDet.Rows.Count; i++)
                {
                    // A code missing from tbl_articulos makes Find return null and the indexer
                    // throw, which rolls back every reservation already issued.
                    DataRow filaArtPos = dtArtPos.Rows.Find(dtDevolucionDet.Rows[i]["PR_COD"].ToString());
                    valor_pos = long.Parse(filaArtPos["valor_POS"].ToString());
                    cantidad = long.Parse(dtDevolucionDet.Rows[i]["CANTIDAD"].ToString());
                    cantidadFrac = long.Parse(dtDevolucionDet.Rows[i]["CANTIDADFRAC"].ToString());
                    cantidadFrac = cantidadFrac + cantidad * valor_pos;
                    string consultaSql = "update tbl_bodegaproducto set reservados=(reservados+" + cantidadFrac + ")  WHERE codigo='" + dtDevolucionDet.Rows[i]["PR_COD"].ToString() + "' AND oficina='001' AND sucursal='004'" +
                        "AND idbodega='" + bodegaOrigen + "'";

                    ComandoUpdate = CrearComando(consultaSql, System.Data.CommandType.Text);
                    EjecutarNoQuery(ComandoUpdate);
                }
                Transaccion.Commit();
                return "OK";
            }
            catch 
            {
                if (Transaccion != null) Transaccion.Rollback();

                return null;
            }
            finally
            {
                conexion.Close();
            }
        }
        /// <summary>
        /// Returns the codes and valor_POS for an IN list of quoted codes, or null instead of
        /// throwing on failure.
        /// </summary>
        public DataTable valor_Pos_Articulos(string codigoArticulo)
        {
            try
            {
                string sql = "SELECT codigo, valor_POS FROM dbo.tbl_articulos AS a WITH(NOLOCK)" +
                    "WHERE a.codigo in(" + codigoArticulo + ")";
                System.Data.DataTable dt = new System.Data.DataTable("tbl_ValorPos");
                ComandoSelect = CrearComando(sql, System.Data.CommandType.Text);
                Recuperar(dt);
                return dt;
                
            }
            catch
            {
                return null;
            }
        }
        /// <summary>
        /// Saves every table of dsTablas in collection order, in one transaction assigned to the
        /// inherited Transaccion. It returns "OK" after the commit or the exception message after a
        /// rollback, so callers compare the text with "OK".
        /// </summary>
        public string GrabarTablas(System.Data.DataSet dsTablas)
        {            
            base.Transaccion = CrearTransaccion();
            IDbConnection conexion = Transaccion.Connection;
            object[] tablas;
            int cont = -1;
            try 
            {
                // The tables are first copied into an array and saved from it, so the saving loop
                // does not enumerate dsTablas.Tables directly.
                tablas = new object[dsTablas.Tables.Count];
                foreach (System.Data.DataTable v in dsTablas.Tables)
                {
                    cont++;
                    tablas[cont] = v;
                }
                foreach (System.Data.DataTable dtTabla in tablas)
                {
                    base.Grabar(dtTabla);
                }
                Transaccion.Commit();
                return "OK";
            }
            catch (Exception ex) 
            {
                if (Transaccion != null) Transaccion.Rollback();
                return ex.Message;
            }
            finally
            {
                conexion.Close();
            }
        }
        #region Kardex

        /// <summary>
        /// Prepares one kardex posting. It resets the totals and the error flag, stores the
        /// location and the farmacia flag in fields, and lets moverkardex recompute stock, running
        /// totals and costs for the detail rows. It then writes the accumulated amount into the
        /// header, sets primary keys, and returns header, detail, articles and warehouse stock in a
        /// new DataSet. It returns null when moverkardex threw or any helper set error.
        /// </summary>
        public System.Data.DataSet TablasKardex(System.Data.DataTable dtCabMovInvent,
                                                     System.Data.DataTable dtDetMovInvent, bool cargarini,
                                                     string oficina, string idbodega, string compania, string sucursal, bool farmacia)
        {   
            System.Diagnostics.EventLog eventLog = new System.Diagnostics.EventLog();
            montotmas = 0; montotmen = 0; error = false;
            try
            {
                this.compania = compania; this.sucursal = sucursal; this.oficina = oficina; this.idbodega = idbodega; this.farmacia = farmacia;
                eventLog = new System.Diagnostics.EventLog();
                bool existeOrigen = System.Diagnostics.EventLog.SourceExists("PUNTOVENTA");
                if (!existeOrigen) System.Diagnostics.EventLog.CreateEventSource("PUNTOVENTA", "Application");
                eventLog.Source = "PUNTOVENTA";
                eventLog.WriteEntry("Kardex Kardex Funcion TablasKardex", System.Diagnostics.EventLogEntryType.Warning);
                // dtDetMovInvent is passed by ref, and moverkardex replaces it with a merged copy
                // of its processed batches. The detail table returned below is therefore that
                // copy, not the caller's original.
                moverkardex(ref dtDetMovInvent, cargarini, dtCabMovInvent);
            }
            catch (Exception e)
            {
                eventLog = new System.Diagnostics.EventLog();
                bool existeOrigen = System.Diagnostics.EventLog.SourceExists("PUNTOVENTA");
                if (!existeOrigen) System.Diagnostics.EventLog.CreateEventSource("PUNTOVENTA", "Application");
                eventLog.Source = "PUNTOVENTA";
                eventLog.WriteEntry("Kardex" + e.Message + " Kardex Funcion TablasKardex", System.Diagnostics.EventLogEntryType.Warning);
                return null;
            }
            
            // A single header gets montotmas when any entry cost was accumulated, and montotmen
            // otherwise: entries of 120 and exits of 45 give monto 120. With exactly two headers,
            // each row is then set by its own tipo_mov, with AJUSMAS getting montotmas and AJUSMEN
            // montotmen. These writes happen before the error check, so the header is changed even
            // when null is returned, and an empty header table throws here.
            if (montotmas != 0) dtCabMovInvent.Rows[0]["monto"] = montotmas;
            else dtCabMovInvent.Rows[0]["monto"] = montotmen;
          
            if (dtCabMovInvent.Rows.Count == 2) 
            {
                if (dtCabMovInvent.Rows[0]["tipo_mov"].ToString().Equals("AJUSMAS")) dtCabMovInvent.Rows[0]["monto"] = montotmas;
                if (dtCabMovInvent.Rows[0]["tipo_mov"].ToString().Equals("AJUSMEN")) dtCabMovInvent.Rows[0]["monto"] = montotmen;
                if (dtCabMovInvent.Rows[1]["tipo_mov"].ToString().Equals("AJUSMAS")) dtCabMovInvent.Rows[1]["monto"] = montotmas;
                if (dtCabMovInvent.Rows[1]["tipo_mov"].ToString().Equals("AJUSMEN")) dtCabMovInvent.Rows[1]["monto"] = montotmen;
            }
            if (error) return null;
            //Primary Keys
            DataColumn[] dc = new DataColumn[7];
            dc[0] = dtCabMovInvent.Columns["Compania"];
            dc[1] = dtCabMovInvent.Columns["sucursal"];
            dc[2] = dtCabMovInvent.Columns["oficina"];
            dc[3] = dtCabMovInvent.Columns["tipo_mov"];
            dc[4] = dtCabMovInvent.Columns["num_mov"];
            dc[5] = dtCabMovInvent.Columns["serie_factura"];
            dc[6] = dtCabMovInvent.Columns["tipo_causa"];
            // The header key is company, branch, office, movement type, number, invoice series and
            // cause. Setting it throws if two header rows share these values.
            dtCabMovInvent.PrimaryKey = dc;

            // The detail sequence column becomes auto-incrementing, so rows added later get values
            // generated in memory. The detail key adds product and line sequence to the header
            // fields.
            dtDetMovInvent.Columns["numerosecuencialmovimiento"].AutoIncrement = true;
            dc = new DataColumn[9];
            dc[0] = dtDetMovInvent.Columns["Compania"];
            dc[1] = dtDetMovInvent.Columns["sucursal"];
            dc[2] = dtDetMovInvent.Columns["oficina"];
            dc[3] = dtDetMovInvent.Columns["tipo_mov"];
            dc[4] = dtDetMovInvent.Columns["num_mov"];
            dc[5] = dtDetMovInvent.Columns["codigo_producto"];
            dc[6] = dtDetMovInvent.Columns["secuencial"];
            dc[7] = dtDetMovInvent.Columns["serie_factura"];
            dc[8] = dtDetMovInvent.Columns["tipo_causa"];
            dtDetMovInvent.PrimaryKey = dc;

            dc = new DataColumn[2];
            dc[0] = dtarticulos.Columns["compania"];
            dc[1] = dtarticulos.Columns["codigo"];
            dtarticulos.PrimaryKey = dc;

            dc = new DataColumn[3];
            dc[0] = dtbodegaproducto.Columns["compania"];
            dc[1] = dtbodegaproducto.Columns["idbodega"];
            dc[2] = dtbodegaproducto.Columns["codigo"];
            dtbodegaproducto.PrimaryKey = dc;

            // A DataTable can belong to only one DataSet, so Tables.Add throws if the caller's
            // header table already sits in another one. The detail and shared tables are fresh
            // copies.
            DataSet dataset = new DataSet();
            dataset.Tables.Add(dtCabMovInvent);
            dataset.Tables.Add(dtDetMovInvent);
            dataset.Tables.Add(dtarticulos);
            dataset.Tables.Add(dtbodegaproducto);
            return dataset;
        }
        /// <summary>
        /// Processes the detail rows in batches of up to 200 row positions. For each batch it loads
        /// the article, warehouse and latest-kardex data of the batch's products, updates stock and
        /// cost row by row, and accumulates the results. Rows must be in posting order within each
        /// product, because stock and cost run forward from row to row.
        /// </summary>
        private void moverkardex(ref System.Data.DataTable dtkardex, bool cargarini, DataTable dtCabMovInvent)
        {
            // Loads the active movement types that vertipo, afectacosto and tipodecosto look up
            // for every row.
            dtmovimientos = sacarMovimientos("");
            string articulo = "''";
           int max = 200;

           // The batch count is the row count divided by 200, rounded up: 450 rows give 2 with a
           // quotient of 2.25, so contador becomes 3.
           int contador = dtkardex.Rows.Count / max;
           decimal residuo = System.Convert.ToDecimal(dtkardex.Rows.Count) / System.Convert.ToDecimal(max);

           if (residuo > System.Convert.ToDecimal(contador)) contador++;
            // dtKardexCompleto is the untouched source, and dtKardexUnido starts empty with the
            // same schema to collect each processed batch.
            System.Data.DataTable dtKardexCompleto = dtkardex.Copy();
            System.Data.DataTable dtKardexUnido = dtkardex.Clone();
           System.Data.DataTable dtArticulosUnido = null;
           System.Data.DataTable dtBodegaProductoUnido = null;

            System.Diagnostics.EventLog eventLog = new System.Diagnostics.EventLog();
            bool existeOrigen = System.Diagnostics.EventLog.SourceExists("kar");
            if (!existeOrigen) System.Diagnostics.EventLog.CreateEventSource("kar", "Application");
            eventLog.Source = "kar";
            eventLog.WriteEntry("Kardex div=" + contador, System.Diagnostics.EventLogEntryType.Warning);
           for (int p = 1; p <= contador; p++)
           {
               eventLog = new System.Diagnostics.EventLog();
               existeOrigen = System.Diagnostics.EventLog.SourceExists("kar");
               if (!existeOrigen) System.Diagnostics.EventLog.CreateEventSource("kar", "Application");
               eventLog.Source = "kar";
               eventLog.WriteEntry("Kardex k=" + p, System.Diagnostics.EventLogEntryType.Warning);
               articulo = "''";
               // Collects the codes found at this batch's row positions, skipping products already
               // handled in an earlier batch.
               for (int i = (p - 1) * max; (i < p * max && i < dtKardexCompleto.Rows.Count); i++)
               {

                   if (dtKardexUnido.Select("codigo_producto='" + dtKardexCompleto.Rows[i]["codigo_producto"] + "'").Length > 0) continue;
                   if (articulo.Equals("''")) articulo = "'" + dtKardexCompleto.Rows[i]["codigo_producto"] + "'";
                   else articulo = articulo + ",'" + dtKardexCompleto.Rows[i]["codigo_producto"] + "'";
               }
               // A batch whose positions hold only already-handled products is skipped.
               if (articulo.Equals("''")) continue;
               // The filter selects every row of the collected products from the whole table,
               // including rows beyond this batch's positions. Each product is therefore processed
               // in one batch and in its original order: a product at positions 10 and 250 is
               // handled entirely in batch 1, and batch 2 skips it.
               dtKardexCompleto.DefaultView.RowFilter = "codigo_producto in (" + articulo + ")";
               dtkardex = dtKardexCompleto.DefaultView.ToTable();
               eventLog = new System.Diagnostics.EventLog();
               existeOrigen = System.Diagnostics.EventLog.SourceExists("kar");
               if (!existeOrigen) System.Diagnostics.EventLog.CreateEventSource("kar", "Application");
               eventLog.Source = "kar";
               eventLog.WriteEntry("Kardex " + articulo + "=" + dtkardex.Rows.Count, System.Diagnostics.EventLogEntryType.Warning);
               articulo = "''";
               #region kardex
               // Without cargarini, each batch loads only its own products. With cargarini, the
               // whole company catalogue, every warehouse product ("''" leaves the code filter
               // off) and an empty kardex table are loaded once, on the first batch, and reused by
               // later batches.
               if (!cargarini)
               {
                   foreach (DataRow posicion in dtkardex.Rows)
                   {
                       if (articulo.Equals("''")) articulo = "'" + posicion["codigo_producto"] + "'";
                       else articulo = articulo + ",'" + posicion["codigo_producto"] + "'";
                   }

                   dtarticulos = sacarArticulos(compania, articulo);
                   dtkardexart = SacarKardexArt(articulo, oficina, idbodega, compania, sucursal);
                   dtbodegaproducto = sacarBodegaProducto(compania, sucursal, oficina, idbodega, articulo);

               }
               else if (dtArticulosUnido == null)
               {
                   dtarticulos = SacarArticulosB(compania);
                   dtkardexart = SacarKardexArt("''", oficina, idbodega, compania, sucursal);
                   dtbodegaproducto = sacarBodegaProducto(compania, sucursal, oficina, idbodega, articulo);
               }
               #endregion

               // The accumulators take the schema of the first loaded tables.
               if (dtArticulosUnido == null)
               {
                   dtArticulosUnido = dtarticulos.Clone();
                   dtBodegaProductoUnido = dtbodegaproducto.Clone();
               }

               for (int k = 0; k < dtkardex.Rows.Count; k++)
               {
                   System.Data.DataRow pos = dtkardex.Rows[k];

                   // Rows whose tipo_mov is "Y" are skipped: they keep their values, and neither
                   // stock nor cost is recomputed.
                   if (!pos["tipo_mov"].ToString().Equals("Y"))
                   {
                       // Stock runs first, because valorizarcosto needs the new running total to
                       // derive entero, fraccion and the costs.
                       string eos = vertipo(pos["tipo_mov"].ToString());
                       long total = 0; total = moverexistenciafarm(pos["codigo_producto"].ToString(), pos["cantidad"].ToString(), eos, cargarini);

                       #region kardex
                       valorizarcosto(dtkardex, total, pos, afectacosto(pos["tipo_mov"].ToString()), eos, dtCabMovInvent);
                       #endregion

                   }
               }
               // The processed rows live in the filtered copy, so the results reach dtKardexUnido
               // only through this merge. With cargarini the same full tables are reused across
               // batches, so the accumulators are cleared and refilled each time instead of
               // collecting duplicate rows.
               dtKardexUnido.Merge(dtkardex.Copy());
               if (cargarini) { dtArticulosUnido.Clear(); dtBodegaProductoUnido.Clear(); }
               dtArticulosUnido.Merge(dtarticulos.Copy());
               dtBodegaProductoUnido.Merge(dtbodegaproducto.Copy());
               eventLog = new System.Diagnostics.EventLog();
               existeOrigen = System.Diagnostics.EventLog.SourceExists("kar");
               if (!existeOrigen) System.Diagnostics.EventLog.CreateEventSource("kar", "Application");
               eventLog.Source = "kar";
               eventLog.WriteEntry("Kardex merge=" + dtkardex.Rows.Count, System.Diagnostics.EventLogEntryType.Warning);
           }

           // With no detail rows the loop never runs, the accumulators stay null and Copy throws;
           // TablasKardex turns that into a null result. Otherwise the ref parameter and the
           // shared fields are replaced by the accumulated copies.
           dtkardex = dtKardexUnido.Copy();
           dtarticulos = dtArticulosUnido.Copy();
           dtbodegaproducto = dtBodegaProductoUnido.Copy();
           eventLog = new System.Diagnostics.EventLog();
           existeOrigen = System.Diagnostics.EventLog.SourceExists("kar");
           if (!existeOrigen) System.Diagnostics.EventLog.CreateEventSource("kar", "Application");
           eventLog.Source = "kar";
           eventLog.WriteEntry("Kardex final=" + dtkardex.Rows.Count, System.Diagnostics.EventLogEntryType.Warning);
        }

        /// <summary>
        /// Applies one row's quantity first to the article row (key company + code), then to the
        /// warehouse row (company + code + warehouse), and returns the product's running total
        /// after this row. The running total starts from cantidad_total of the product's latest
        /// kardex row, or 0. It is stored back only on the warehouse pass, so the next row of the
        /// same product continues from it. Example: a stored total of 100, an 'E' row of 30 gives
        /// 70, then an 'I' row of 10 gives 80.
        /// </summary>
        private long moverexistenciafarm(String articulo, String cantidad, String eos, bool cargarini)
        {
            long cantidadretorno = 0;
            DataTable tabla = null;
            DataColumn[] llaveprimaria = null;
            for (int i = 0; i < 2; i++)//0 tbl_articulo,1 tbl_bodegaproducto
            {
                if (i == 0)
                {
                    tabla = dtarticulos;
                    llaveprimaria = new DataColumn[2];
                }
                else
                {
                    tabla = dtbodegaproducto;
                    llaveprimaria = new DataColumn[3];
                    llaveprimaria[2] = tabla.Columns["idbodega"];
                }
                llaveprimaria[0] = tabla.Columns["compania"];
                llaveprimaria[1] = tabla.Columns["codigo"];
                // The key is set on every call, so Find works with the column order used here.
                tabla.PrimaryKey = llaveprimaria;
                DataRow fila = null;
                if (llaveprimaria.Length == 2) fila = tabla.Rows.Find(new Object[] { compania, articulo });
                else fila = tabla.Rows.Find(new Object[] { compania, articulo, idbodega });
                if (fila != null)
                {
                    // cantidad must be whole-number text. long.Parse throws on decimals, and the
                    // exception ends the run with a null result from TablasKardex.
                    long cantidadcalcular = long.Parse(cantidad);
                    long cantidadpendiente = 0;

                    dtkardexart.PrimaryKey = new DataColumn[] { dtkardexart.Columns["codigo_producto"] };
                    DataRow filaxtotal = dtkardexart.Rows.Find(articulo);
                    if (filaxtotal != null)
                    {
                        cantidadpendiente = System.Convert.ToInt64(filaxtotal["cantidad_total"]);
                    }


                    //si es al inicio no se realiza el calculo solo se acumula la cantidad existente de arrastre
                    if (cargarini)
                    {
                        // On an initial load, the row's quantity becomes both the stock and the
                        // running total, and no previous total is added.
                        cantidadretorno = cantidadcalcular;
                        fila["existencias"] = cantidadcalcular;
                    }
                    else //se resta la existencia de art con el codigo de la solicitud, lo que se este realizanado
                    {
                        // An 'I' naturaleza adds to stock and running total, and an 'E' subtracts.
                        // Any other value, including the null vertipo returns on failure, leaves
                        // stock as is and keeps cantidadretorno from the previous pass.
                        switch (eos)
                        {
                            case "I":
                                cantidadretorno = cantidadcalcular + cantidadpendiente;
                                fila["existencias"] = System.Convert.ToInt64(fila["existencias"]) + cantidadcalcular;

                                break;
                            case "E":
                                cantidadretorno = cantidadpendiente - cantidadcalcular;
                                fila["existencias"] = System.Convert.ToInt64(fila["existencias"]) - cantidadcalcular;

                                break;
                            default:

                                break;
                        }
                    }

                    //Colocar el ultimo monto en la ultima bodega para que cuadre con el detalle  movinvenentdet
                    if (filaxtotal != null)
                    {
                        // Only the warehouse pass writes the total back, so the article pass
                        // cannot advance it twice for the same row.
                        if (llaveprimaria.Length == 3) filaxtotal["cantidad_total"] = cantidadretorno;
                    }

                }
                else //si no se encuentra el codigo del articulo kardex se tiene que agregar la fila
                {
                    // A product with no warehouse row gets a total of just this row's signed
                    // quantity, ignoring any stored total, and no stock row is added. When only
                    // the article row is missing, the warehouse pass still sets the total.
                    if (llaveprimaria.Length == 3)//solo se realiza el acumulado con la bodega
                    {
                        switch (eos)
                        {
                            case "I":
                                cantidadretorno = long.Parse(cantidad);

                                break;
                            case "E":
                                cantidadretorno = long.Parse(cantidad) * -1;

                                break;
                            default:

                                break;
                        }
                    }
                }
            }
            return cantidadretorno;
        }
        /// <summary>
        /// Prices one detail row and carries the product's running cost forward. It picks a unit
        /// price: the row's own, PPP when price or cost is at most 0.01, the latest kardex unit
        /// cost for tipo_costo 'K', or PPP for 'M'. It sets entero and fraccion from total and
        /// computes cantidad_total, costo_total and costo_unitario from the previous kardex row. It
        /// adds costo_inv to the running amount and, for movements that affect cost, writes the new
        /// unit cost into the article's ppp. Any failure is logged with the debug step reached and
        /// sets error.
        /// </summary>
        private void valorizarcosto(System.Data.DataTable dtKardex, long total, DataRow pos, bool afect, string eos, DataTable dtCabMovInvent)
        {
            string debug="";
            string mvto="";
            try
            {
                string codart = pos["codigo_producto"].ToString().Trim();
                int cant = int.Parse(pos["cantidad"].ToString());
                string precio = pos["precio"].ToString();
                string costo_inv = pos["costo_inv"].ToString();

              
              

                #region calculoprecio
                // se va a colocar el precio del ppp, con respecto a la conversion, el ppp es al por mayor, entonces para 
                // obtener el precio por menor correcto se tiene que dividir
                System.Data.DataView dvvalorpos = new System.Data.DataView(dtarticulos);
                // The article must be among the loaded rows; otherwise Rows[0] throws and the row
                // is reported as an error.
                dvvalorpos.RowFilter = "codigo='" + codart + "'";
                System.Data.DataTable dtArticulo = dvvalorpos.ToTable();
                debug = "S1";
                string valor_pos = dtArticulo.Rows[0]["valor_pos"].ToString();
                // Example with farmacia and a price of 0: PPP 24.00 and valor_pos 12 give precio
                // 2.0000, and cantidad 5 gives costo_inv 10.0000. Without farmacia, PPP is used
                // unchanged.
                if (decimal.Parse(precio)<=(decimal.Parse("1")/100) || decimal.Parse(costo_inv) <=(decimal.Parse("1")/100))
                {
                    if (farmacia) precio = Math.Round((decimal.Parse(dtArticulo.Rows[0]["PPP"].ToString() ) / System.Convert.ToInt64(valor_pos)), 4).ToString();
                    else precio = dtArticulo.Rows[0]["PPP"].ToString();
                    pos["precio"] = Math.Round(decimal.Parse(precio), 4);
                    int cantidadkardex = int.Parse(pos["cantidad"].ToString());
                    pos["costo_inv"] = ((decimal)cantidadkardex * decimal.Parse(precio));
                    costo_inv = pos["costo_inv"].ToString();
                }
                debug = "S2";
                // For tipo_costo 'K', the price is the costo_unitario of the product's latest
                // kardex row as read from the database, rounded to 4 places. When none exists or
                // it cannot be parsed, PPP is used as above.
                if (tipodecosto(pos["tipo_mov"].ToString()).Equals("K"))//aqui hace el costeo kardex
                {
                    string precioKardex = "";
                    try
                    {
                        precioKardex = Math.Round(decimal.Parse(valorkardex("'" + codart + "'")), 4).ToString(); 
                    }
                    catch
                    {
                        precioKardex = "";
                    }
                    debug = precioKardex;
                    
                    if (!precioKardex.Equals("")) precio = precioKardex;
                    else if (farmacia) precio = Math.Round((decimal.Parse(dtArticulo.Rows[0]["PPP"].ToString()) / System.Convert.ToInt64(valor_pos)), 4).ToString();
                    else precio = dtArticulo.Rows[0]["PPP"].ToString();
                    pos["precio"] = Math.Round(decimal.Parse(precio), 4);
                    int cantidadkardex = int.Parse(pos["cantidad"].ToString());
                    pos["costo_inv"] = ((decimal)cantidadkardex * decimal.Parse(precio));
                    costo_inv = pos["costo_inv"].ToString();
                }
                decimal costoUnitario = 0;
                debug = "S3";
                // For tipo_costo 'M', the price always comes from PPP, replacing whatever was set
                // before.
                if (tipodecosto(pos["tipo_mov"].ToString()).Equals("M"))//aqui hace el costeo del mes
                {
                    if (farmacia) precio = Math.Round((decimal.Parse(dtArticulo.Rows[0]["PPP"].ToString()) / System.Convert.ToInt64(valor_pos)), 4).ToString();
                    else precio = dtArticulo.Rows[0]["PPP"].ToString();
                    pos["precio"] = Math.Round(decimal.Parse(precio), 4);
                    int cantidadkardex = int.Parse(pos["cantidad"].ToString());
                    pos["costo_inv"] = ((decimal)cantidadkardex * decimal.Parse(precio));
                    costo_inv = pos["costo_inv"].ToString();
                }
                // From here on, ppp is the unit price chosen above; it also seeds the costs when
                // the product has no kardex history.
                decimal ppp = decimal.Parse(precio);
                decimal precio_compra = 0;
                debug = "S4";


                if (farmacia) precio_compra = Math.Round((decimal.Parse(dtArticulo.Rows[0]["PPP"].ToString()) / System.Convert.ToInt64(valor_pos)), 4);
                else precio_compra = decimal.Parse(dtArticulo.Rows[0]["PPP"].ToString());

                debug = "S5";
                dtkardexart.PrimaryKey = new DataColumn[] { dtkardexart.Columns["codigo_producto"] };
                System.Data.DataRow drKardexArt=dtkardexart.Rows.Find(codart);
                // entero and fraccion split the running total into packs and loose units: total 29
                // with valor_pos 12 gives 2 and 5. A negative total truncates toward zero, so -29
                // gives -2 and -5.
                if (farmacia)
                {
                    pos["entero"] = total / System.Convert.ToInt64(valor_pos);
                    pos["fraccion"] = total - (total / System.Convert.ToInt64(valor_pos) * System.Convert.ToInt64(valor_pos));
                }
                else { pos["entero"] = total; }

                debug = "S6";
                mvto = "";
                 System.Data.DataRow[] filasKardexArt = dtkardexart.Select("codigo_producto='" + codart + "'");
                 // When there is no kardex row yet, the cost is the running total times ppp and
                 // the unit cost is ppp. costo_inv adds to montotmas for 'I' rows and to montotmen
                 // for any other naturaleza.
                 if (filasKardexArt.Length == 0)
                 {
                     mvto = "S";
                     pos["cantidad_total"] = total;
                     costoUnitario = ppp;
                     pos["costo_total"] = (total * ppp);
                     pos["costo_unitario"] = ppp;

                     if (eos.Equals("I"))
                     {
                         montotmas = montotmas + System.Convert.ToDecimal(pos["costo_inv"]);
                     }
                     else
                     {
                         montotmen = montotmen + System.Convert.ToDecimal(pos["costo_inv"]);
                     }

                 }
                 else 
                 {
                     mvto = "S1";

                     // ultimocosto is the carried cost, which is updated in memory after each row
                     // of the product. totalxkardex is rebuilt from the entero and fraccion of the
                     // database row, which this method never updates. A zero price falls back to
                     // the previous costo_unitario.
                     decimal ultimocosto = System.Convert.ToDecimal(drKardexArt["costo_total"]);
                     if (ppp == 0) ppp = System.Convert.ToDecimal(drKardexArt["costo_unitario"]);
                     pos["cantidad_total"] = total;
                     long cantidadpos = long.Parse(pos["cantidad_total"].ToString());
                     long totalxkardex = (System.Convert.ToInt64(drKardexArt["entero"]) * System.Convert.ToInt64(valor_pos)) + System.Convert.ToInt64(drKardexArt["fraccion"]);
                     decimal totalxprecio = decimal.Parse(pos["costo_inv"].ToString());
                     long totalxcantidad = long.Parse(pos["cantidad"].ToString());
                     
                     
                     // An entry adds its cost to the carried cost and averages over the new total:
                     // a carried cost of 100 plus 10 units costing 30, with a new total of 50,
                     // gives costo_total 130 and a unit cost of 2.6. If the stored quantity was
                     // negative and the new total is positive, the entry is weighed against the
                     // absolute stored cost and quantity instead. Example: -1 stored unit at cost
                     // -4 plus 5 units at 3 gives (15 + 4) / (5 + 1) ≈ 3.1667. A zero total falls
                     // back to ppp.
                     if (eos.Equals("I"))
                     {
                         montotmas = montotmas + System.Convert.ToDecimal(pos["costo_inv"]);
                         pos["costo_total"] = System.Convert.ToDecimal(pos["costo_inv"]) + ultimocosto;

                         if (totalxkardex < 0 && cantidadpos > 0)
                         {
                             debug = "S7";
                             costoUnitario = ((totalxcantidad * ppp) + Math.Abs(ultimocosto)) / (totalxcantidad + Math.Abs(totalxkardex));
                         }
                         else
                         {
                             if (total != 0) { debug = "S8"; costoUnitario = System.Convert.ToDecimal(pos["costo_total"]) / total; }
                             else { costoUnitario = ppp; }
                         }

                     }
                     else
                     {
                         // Exits and other movements subtract their cost from the carried cost,
                         // and the unit cost is the row's own costo_inv over its cantidad, so 30
                         // over 10 gives 3. A zero cantidad with a nonzero total divides by zero
                         // and is reported as an error.
                         montotmen = montotmen + System.Convert.ToDecimal(pos["costo_inv"]);
                         pos["costo_total"] = ultimocosto - System.Convert.ToDecimal(pos["costo_inv"]);
                         if (total != 0) { debug = "S9" + totalxcantidad; costoUnitario = totalxprecio / totalxcantidad; }
                         else { costoUnitario = ppp; }
                     }

                     // Storing the new cost on the kardex row chains it to the product's next
                     // detail row.
                     drKardexArt["costo_total"] = pos["costo_total"];
                     pos["costo_unitario"] = Math.Abs(costoUnitario);
                 }

                // For movement types that affect cost, costo_unitario keeps its sign here,
                // overwriting the absolute value set above. The article's ppp becomes the absolute
                // unit cost, multiplied back by valor_pos under farmacia (2.5 per unit with
                // valor_pos 12 gives 30), and is stamped with the current time.
                if (afect)
                {

                    pos["costo_unitario"] = costoUnitario;
                    dtarticulos.PrimaryKey = new DataColumn[] { dtarticulos.Columns["compania"], dtarticulos.Columns["codigo"] };
                    System.Data.DataRow dr = dtarticulos.Rows.Find(new Object[] { compania, codart });
                    if (dr != null)
                    {
                        if (farmacia) dr["ppp"] = Math.Abs(costoUnitario) * System.Convert.ToInt64(valor_pos);
                        else dr["ppp"] = Math.Abs(costoUnitario);
                        dr["fecha_mod_precios"] = DateTime.Now;
                    }

                }

                #endregion
            }
            catch (Exception e)
            {
                System.Diagnostics.EventLog eventLog = new System.Diagnostics.EventLog();
                bool existeOrigen = System.Diagnostics.EventLog.SourceExists("PUNTOVENTA");
                if (!existeOrigen) System.Diagnostics.EventLog.CreateEventSource("PUNTOVENTA", "Application");
                eventLog.Source = "PUNTOVENTA";
                eventLog.WriteEntry("Kardex" + e.Message + debug+"--"+mvto+" Kardex Funcion valorizarcosto", System.Diagnostics.EventLogEntryType.Warning);
                error = true;
            }
        }
        /// <summary>
        /// Looks up the naturaleza of a movement type in dtmovimientos and trims it. An unknown
        /// type sets error and returns null.
        /// </summary>
        private string vertipo(string tipo)
        {
            try
            {
                System.Data.DataView dv = new System.Data.DataView(dtmovimientos);
                dv.RowFilter = "tipo_mov='" + tipo + "'";
                System.Data.DataTable dt = dv.ToTable();
                return dt.Rows[0]["naturaleza"].ToString().Trim();
            }
            catch (Exception e)
            {
                System.Diagnostics.EventLog eventLog = new System.Diagnostics.EventLog();
                bool existeOrigen = System.Diagnostics.EventLog.SourceExists("PUNTOVENTA");
                if (!existeOrigen) System.Diagnostics.EventLog.CreateEventSource("PUNTOVENTA", "Application");
                eventLog.Source = "PUNTOVENTA";
                eventLog.WriteEntry("Kardex" + e.Message + " Kardex Funcion Ver Tipo", System.Diagnostics.EventLogEntryType.Warning);
                error = true; 
                return null;
            }
        }
        /// <summary>
        /// Returns true unless the type's afecta_costo is exactly "N". An unknown type sets error
        /// and returns false.
        /// </summary>
        private bool afectacosto(string tipo)
        {
            try
            {
                System.Data.DataView dv = new System.Data.DataView(dtmovimientos);
                dv.RowFilter = "tipo_mov='" + tipo + "'";
                System.Data.DataTable dt = dv.ToTable();
                return dt.Rows[0]["afecta_costo"].ToString().Equals("N") ? false : true;
            }
            catch (Exception e)
            {
                System.Diagnostics.EventLog eventLog = new System.Diagnostics.EventLog();
                bool existeOrigen = System.Diagnostics.EventLog.SourceExists("PUNTOVENTA");
                if (!existeOrigen) System.Diagnostics.EventLog.CreateEventSource("PUNTOVENTA", "Application");
                eventLog.Source = "PUNTOVENTA";
                eventLog.WriteEntry("Kardex" + e.Message + " Kardex Funcion Afecta Costo", System.Diagnostics.EventLogEntryType.Warning);
                error = true; 
                return false;
            }
        }
        /// <summary>
        /// Returns tipo_costo for a movement type without catching anything: an unknown type
        /// throws, and valorizarcosto's catch reports it.
        /// </summary>
        private string tipodecosto(string tipo)
        {
            System.Data.DataView dv = new System.Data.DataView(dtmovimientos);
            dv.RowFilter = "tipo_mov='" + tipo + "'";
            System.Data.DataTable dt = dv.ToTable();
            return dt.Rows[0]["tipo_costo"].ToString().Trim();
        }
        /// <summary>
        /// Queries the database for the product's latest kardex row and returns its costo_unitario
        /// as text, or "" when there is none; articulo arrives already quoted. A query failure sets
        /// error and returns null, which valorizarcosto turns into the PPP fallback, but the run
        /// still ends with a null result.
        /// </summary>
        private string valorkardex(string articulo)
        {
            System.Data.DataTable dtKardexArticulo;
            try
            {

                dtKardexArticulo = SacarKardexArt(articulo, oficina, idbodega, compania, sucursal);

                if (dtKardexArticulo.Rows.Count != 0)
                {
                    return dtKardexArticulo.Rows[dtKardexArticulo.Rows.Count - 1]["costo_unitario"].ToString();
                }
                else
                {
                    return "";
                }
            }
            catch (Exception e)
            {
                System.Diagnostics.EventLog eventLog = new System.Diagnostics.EventLog();
                bool existeOrigen = System.Diagnostics.EventLog.SourceExists("PUNTOVENTA");
                if (!existeOrigen) System.Diagnostics.EventLog.CreateEventSource("PUNTOVENTA", "Application");
                eventLog.Source = "PUNTOVENTA";
                eventLog.WriteEntry("Kardex" + e.Message + " Kardex Funcion ValorKardex", System.Diagnostics.EventLogEntryType.Warning);
                error = true; 
                return null;
            }


        }

        #endregion
        #region "lineaaltransferenciabodega"
        /// <summary>
        /// Metodo que obtiene el stock y el valor pos del artiuclo y retorna una tabla
        /// </summary>
        /// <param name="codigosArticulos"></param>
        /// <returns></returns>
        public DataTable obtenerArticulosTransferenciasMasivas_Remoto(string idBodega, string codigosArticulos, string app, string baseapp)
        {
            // The first SELECT gives available stock (existencias minus reservados when the
            // transfer parameter is active) for the warehouse at a fixed office. The second adds
            // plain existencias from offices whose ofi_tipo_facturacion is 'MATRIZ'. Both use the
            // same fixed branch.
            string sql = @"SELECT tb.codigo as PR_COD, case when tb1.pbt_estado='A' then (tb.existencias-tb.reservados) else tb.existencias end  AS stock
                        FROM dbo.tbl_bodegaproducto AS tb WITH(NOLOCK) INNER JOIN 
                        dbo.PL_PAR_TransferenciasBodegas as tb1 on tb1.ptb_id_bodega=tb.idbodega 
                        and  tb1.ptb_id_oficina=tb.oficina
                        WHERE tb.codigo IN(" + codigosArticulos + @") AND tb.sucursal='004' AND tb.oficina='001' AND tb.idbodega='" + idBodega + @"'
                        union all
                        SELECT tb.codigo as PR_COD,tb.existencias AS stock
                        FROM dbo.tbl_bodegaproducto AS tb WITH(NOLOCK)
                        inner join oficina o (nolock) on o.oficina=tb.oficina and o.ofi_tipo_facturacion='MATRIZ'
                        WHERE tb.codigo IN(" + codigosArticulos + ") AND tb.sucursal='004' AND tb.idbodega='" + idBodega + @"' ";
            DataTable dt = new DataTable("tbl_ValorPos");
            
            ComandoSelect = CrearComando(sql, CommandType.Text);
            Recuperar(dt);
            ADTransporte ad = new ADTransporte(app,baseapp);
            // Setting PR_COD as the key throws if both SELECTs return the same code. There is no
            // try here, so that failure and any query failure reach the caller unwrapped.
            dt.PrimaryKey = new DataColumn[] { dt.Columns["PR_COD"] };
            // The article data for the same codes comes from ADTransporte, built with app and
            // baseapp.
            DataTable dtart_pos = ad.obtenerArticulosTransferenciasMasivas_Remoto(codigosArticulos); 
            dtart_pos.PrimaryKey = new DataColumn[] { dtart_pos.Columns["PR_COD"] };
            // Merge copies stock into the remote rows with a matching PR_COD and adds rows for
            // codes the remote table lacks. With MissingSchemaAction.Ignore, a stock column is
            // carried only if the remote table already has one.
            dtart_pos.Merge(dt,false,MissingSchemaAction.Ignore);
            return dtart_pos;
        }
        /// <summary>
        /// Metodo que obtiene el stock en las bodegas
        /// </summary>
        /// <param name="codigoArticulos"></param>
        /// <param name="oficina"></param>
        /// <param name="sucursal"></param>
        /// <param name="idBodega"></param>
        /// <returns></returns>
        public DataTable stockProductos_Remoto(string codigoArticulos, string oficina, string sucursal, string idBodega)
        {
            // Applies the same stock rule as stockProductos, but an empty result comes back as a
            // new DataTable with no columns and any failure as null. Callers must check for both
            // before reading columns.
            try
            {
                string sql = " SELECT CODIGO,IDBODEGA, case when tb.pbt_estado='A' then (existencias-reservados) else	existencias end as existencias" +
                " FROM dbo.tbl_bodegaproducto as bp with(nolock) " +
                " inner join PL_PAR_TransferenciasBodegas as tb with(nolock) " +
                " on tb.ptb_id_bodega=bp.idbodega " +
                " and  tb.ptb_id_oficina=bp.oficina " +
                " WHERE oficina='" + oficina + "' AND sucursal='" + sucursal + "' AND idbodega='" + idBodega + "' AND codigo IN(" + codigoArticulos + ")";
                System.Data.DataTable dt = new System.Data.DataTable("tbl_ValorPos");
                ComandoSelect = CrearComando(sql, System.Data.CommandType.Text);
                Recuperar(dt);
                if (dt != null && dt.Rows.Count > 0)
                {
                    return dt;
                }
                else
                {
                    return new System.Data.DataTable();
                }

            }
            catch
            {
                return null;
            }
        }
        #endregion
    }
}
