/*
 * Reads and writes point-of-sale data in a SQL Server database: cash-box openings, advances and
 * closings, deposits, invoices and their payment lines, payment forms and agreements, balance
 * records, discount plans and client groups. Every query method builds a SQL text, hands it to the
 * inherited CrearComando as the select command, and fills a new DataTable through Recuperar.
 * String values placed between quotes go through Escapar, while where clauses, TOP prefixes and IN
 * lists are pasted in as given. Write methods open a transaction with CrearTransaccion, push
 * tables through Grabar in a fixed order, and commit only after every step has returned, rolling
 * back otherwise. Depending on the method, failures are rethrown as a plain Exception, turned into
 * null, -1, false or a message string, or left to propagate.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using EasySoft.LogicaDatos;
using EasySoft.Excepciones;

namespace LogicaDatos_PV
{
    /// <summary>
    /// Each query below sets the inherited ComandoSelect and calls Recuperar on the very next line,
    /// so those two steps belong together and in that order. The name given to each new DataTable
    /// is the table name the caller receives on the result.
    /// </summary>
    public class LD_PuntoVenta : LogicaDatosRecepcion.ADPuntoVenta
    {
        #region Contructores

        /// <summary>
        /// Passes the application and database identifiers unchanged to the base data object;
        /// connections and commands for every method come from there.
        /// </summary>
        public LD_PuntoVenta(string App, string BDD) : base(App, BDD) { }
        #endregion

        #region 24-04-2012 PUNTOS DE VENTA

        /// <summary>
        /// Returns every row of PV_DENOMINACIONES without a filter; an empty source table gives an
        /// empty DataTable named Denominacion, not null.
        /// </summary>
        public DataTable ObtenerDenominacion()
        {

            DataTable dt = new DataTable("Denominacion");

            try
            {
                String search = "";
                search = "SELECT * FROM PV_DENOMINACIONES with (nolock)";
                base.ComandoSelect = base.CrearComando(search, CommandType.Text);
                base.Recuperar(dt);
                return dt;
            }
            catch (Exception e)
            {
                // The rethrow wraps only the message in a new plain Exception, so callers see
                // System.Exception rather than the original type and stack; the same catch shape
                // ends the other throwing query methods in this class.
                throw new Exception(e.Message);
                return dt;
            }
        }

        /// <summary>
        /// Returns the user's active box-opening rows for one office, branch and register code,
        /// ordered by IDAPERTURACAJA so the oldest opening comes first; an empty table means no
        /// open box matches.
        /// </summary>
        public DataTable EstadoCaja(string oficina, string sucursal, string fecha, string usuario, int codCaja)
        {

            DataTable dt = new DataTable("PV_APERTURACAJA");

            String search = "";
            try
            {

                // The register code is numeric and goes in unquoted through ToString; the three
                // string values are quoted, and the fixed TIPO and ESTADO literals keep only
                // openings still marked ACTIVO.
                search = " SELECT * FROM dbo.PV_APERTURACAJA WITH (nolock)  WHERE SUCURSAL='" + Escapar(sucursal) + "' AND OFICINA='" + Escapar(oficina) + "' AND usuariocreacion='" + Escapar(usuario) + "' AND   CODCAJAREG=" + codCaja.ToString() + " AND TIPO ='APERTURA_CAJA' AND ESTADO='ACTIVO' ORDER BY IDAPERTURACAJA";

                base.ComandoSelect = base.CrearComando(search, CommandType.Text);
                base.Recuperar(dt);
                return dt;
            }
            catch (Exception e)
            {
                throw new Exception(e.Message);
                return dt;
            }
        }

        /// <summary>
        /// Lists advances and closings that are ACTIVO or CONCILIADO for a user in one office and
        /// branch, oldest first; the register code is not part of this filter, so rows from every
        /// box of that user come back.
        /// </summary>
        public DataTable ObtenerAvances(string oficina, string sucursal, string fecha, string usuario, int codCaja)
        {

            DataTable dt = new DataTable("PV_APERTURACAJA");

            String search = "";
            try
            {

                search = " SELECT * FROM dbo.PV_APERTURACAJA WITH (nolock)  WHERE SUCURSAL='" + Escapar(sucursal) + "' AND OFICINA='" + Escapar(oficina) + "' AND USUARIOCREACION='" + Escapar(usuario) + "' AND  (TIPO ='AVANCE_EFECTIVO' OR TIPO='CIERRE_CAJA') AND (ESTADO='ACTIVO' OR ESTADO='CONCILIADO') ORDER BY IDAPERTURACAJA";

                base.ComandoSelect = base.CrearComando(search, CommandType.Text);
                base.Recuperar(dt);
                return dt;
            }
            catch (Exception e)
            {
                throw new Exception(e.Message);
                return dt;
            }
        }
        #endregion

        #region 07-08-2012 CIERRE DE CAJA


        /// <summary>
        /// Fetches the detail rows of one opening by its numeric id; an id with no details gives an
        /// empty table. ObtenerCabecera reads the matching header rows by the same IDAPERTURACAJA.
        /// </summary>
        public DataTable ObtenerDetallesAvances(long IDAPERTURACAJA)
        {

            DataTable dt = new DataTable("PV_DETALLES_APERTURA_CAJA");

            String search = "";
            try
            {

                search = " SELECT * FROM dbo.PV_DETALLES_APERTURA_CAJA WITH (NOLOCK)  WHERE IDAPERTURACAJA=" + IDAPERTURACAJA.ToString();

                base.ComandoSelect = base.CrearComando(search, CommandType.Text);
                base.Recuperar(dt);
                return dt;
            }
            catch (Exception e)
            {
                throw new Exception(e.Message);
                return dt;
            }
        }

        /// <summary>
        /// Reads the header rows whose IDAPERTURACAJA equals the given id; an empty table means the
        /// id does not exist.
        /// </summary>
        public DataTable ObtenerCabecera(long IDAPERTURACAJA)
        {

            DataTable dt = new DataTable("PV_APERTURACAJA");

            String search = "";
            try
            {

                search = " SELECT * FROM dbo.PV_APERTURACAJA WITH (NOLOCK)  WHERE IDAPERTURACAJA=" + IDAPERTURACAJA.ToString();

                base.ComandoSelect = base.CrearComando(search, CommandType.Text);
                base.Recuperar(dt);
                return dt;
            }
            catch (Exception e)
            {
                throw new Exception(e.Message);
                return dt;
            }
        }


        //nota de venta, tarjetas
        public DataTable ObtenerVentasDiarias(string fechaInic, string fechaFin, string sucursal, string oficina, string usuario)
        {

            DataTable dt = new DataTable("PV_DETALLES_APERTURA_CAJA");

            String search = "";
            try
            {

                // Pulls one user's invoices in a branch and office whose timestamp falls in the
                // range, joined to their payment breakdown. Style 111 renders yyyy/mm/dd and style
                // 108 renders hh:mi:ss, so the joined text reads yyyy/mm/dd hh:mi:ss and is
                // compared as a string; the bounds must use that exact zero-padded layout for the
                // order to hold. Because of the LEFT JOIN, an invoice with no payment rows still
                // appears with null DC columns, and an invoice paid with cash plus a card appears
                // twice.
                search = " SELECT * FROM dbo.tbl_maestrofact AS MF WITH (nolock) LEFT JOIN dbo.tbl_desglosecanc AS DC WITH (NOLOCK) ON  MF.Serie_Factura = DC.Serie_Factura AND MF.Oficina = DC.Oficina AND MF.Sucursal = DC.Sucursal  where  CONVERT(varchar,CONVERT(DATETIME, MF.fechaHora_Factura),111)+' '+CONVERT(varchar,CONVERT(DATETIME,MF.fechaHora_Factura),108) >= '" + Escapar(fechaInic) + "' AND  CONVERT(varchar,CONVERT(DATETIME, MF.fechaHora_Factura),111)+' '+CONVERT(varchar,CONVERT(DATETIME,MF.fechaHora_Factura),108) <= '" + Escapar(fechaFin) + "'  AND MF.Sucursal='" + Escapar(sucursal) + "' AND MF.Oficina='" + Escapar(oficina) + "'  AND UserId='" + Escapar(usuario) + "'";

                base.ComandoSelect = base.CrearComando(search, CommandType.Text);
                base.Recuperar(dt);
                return dt;
            }
            catch (Exception e)
            {
                throw new Exception(e.Message);
                return dt;
            }
        }


        /// <summary>
        /// Lists each payment line of the user's invoices in the range with its payment-form
        /// description, ordered by invoice number. An invoice split across two forms yields two
        /// rows with the same numero_factura next to each other.
        /// </summary>
        public DataTable ObtenerFacturasFPago(string fechaInic, string fechaFin, string sucursal, string oficina, int estacionID, string usuario)
        {

            DataTable dt = new DataTable("PV_FACTURAS_FORMASPAGO");
            String search = "";
            try
            {
                // The inner joins drop invoices that have no payment row, and payment rows whose
                // forma_pago has no tbl_formapago entry. Payments match invoices on serie, office,
                // branch and tipo_documento, so documents of different types that share a serie
                // stay apart. The date, branch, office and user conditions sit in the ON clause of
                // the last inner join, which filters the same rows a WHERE would.
                search = " SELECT mf.numero_factura,mf.Serie_Factura, dc.forma_pago,dc.valor,FP.descripcion,DC.tarjeta FROM " +
                    "  dbo.tbl_maestrofact AS MF WITH (nolock) INNER JOIN  " +
                    "   dbo.tbl_desglosecanc AS DC WITH (nolock) ON  " +
                    "   MF.Serie_Factura = DC.Serie_Factura " +
                    "   AND MF.Oficina = DC.Oficina AND MF.Sucursal = DC.Sucursal " +
                    "   AND MF.tipo_documento = DC.tipo_documento " +
                    " INNER JOIN dbo.tbl_formapago AS FP WITH (nolock) ON DC.forma_pago=FP.forma_pago AND  " +
                    "   CONVERT(varchar,CONVERT(DATETIME, MF.fechaHora_Factura),111)+' '+CONVERT(varchar,CONVERT(DATETIME,MF.fechaHora_Factura),108) >= '" + Escapar(fechaInic) + "' AND  CONVERT(varchar,CONVERT(DATETIME, MF.fechaHora_Factura),111)+' '+CONVERT(varchar,CONVERT(DATETIME,MF.fechaHora_Factura),108) <= '" + Escapar(fechaFin) + "'  AND MF.Sucursal='" + Escapar(sucursal) + "' AND MF.Oficina='" + Escapar(oficina) + "' AND MF.UserId='" + Escapar(usuario) + "'  ORDER BY NUMERO_FACTURA";
                base.ComandoSelect = base.CrearComando(search, CommandType.Text);
                base.Recuperar(dt);
                return dt;
            }
            catch (Exception e)
            {
                throw new Exception(e.Message);
                return dt;
            }
        }

        /// <summary>
        /// Returns card payments in the range, joined to tbl_tarjetas on both forma_pago and
        /// tarjeta, so payment rows whose card code has no catalog entry are left out. The
        /// serie_factura column drops its first four characters: a substring from position 5 over
        /// the full length turns a 12-character serie into its last 8.
        /// </summary>
        public DataTable ObtenerVentasTarjetas(string fechaInic, string fechaFin, string sucursal, string oficina, int estacionID, string usuario)
        {

            DataTable dt = new DataTable("PV_DETALLES_APERTURA_CAJA");
            String search = "";
            try
            {
                // An estacionID of -1 selects the wider listing across all users; any other value
                // keeps the user filter and groups the rows.
                if (estacionID != -1)
                {
                    // The grouping includes DC.VALOR itself, so SUM only merges identical amounts:
                    // two 5.00 lines on the same card and invoice become one row of 10.00, while
                    // 5.00 and 7.00 stay as two rows.
                    search = " SELECT T.TARJETA, T.NOMBRE,SUM(DC.VALOR) AS VALOR,DC.FORMA_PAGO,substring(mf.serie_factura,5,len(mf.serie_factura)) as serie_factura,mf.fecha_factura FROM dbo.tbl_maestrofact AS MF WITH (nolock) INNER JOIN dbo.tbl_desglosecanc AS DC WITH (NOLOCK) ON  MF.Serie_Factura = DC.Serie_Factura AND MF.Oficina = DC.Oficina AND MF.Sucursal = DC.Sucursal AND MF.tipo_documento = DC.tipo_documento  INNER JOIN dbo.tbl_tarjetas  AS T WITH (nolock) ON  T.FORMA_PAGO=DC.FORMA_PAGO AND T.TARJETA=DC.TARJETA AND  CONVERT(varchar,CONVERT(DATETIME, MF.fechaHora_Factura),111)+' '+CONVERT(varchar,CONVERT(DATETIME,MF.fechaHora_Factura),108) >= '" + Escapar(fechaInic) + "' AND  CONVERT(varchar,CONVERT(DATETIME, MF.fechaHora_Factura),111)+' '+CONVERT(varchar,CONVERT(DATETIME,MF.fechaHora_Factura),108) <= '" + Escapar(fechaFin) + "'  AND MF.Sucursal='" + Escapar(sucursal) + "' AND MF.Oficina='" + Escapar(oficina) + "'  AND UserId='" + Escapar(usuario) + "'  GROUP BY T.TARJETA,T.NOMBRE,DC.VALOR,DC.FORMA_PAGO,mf.Serie_Factura,mf.fecha_factura";

                }
                else
                {
                    // Without grouping or a user condition, every card payment line of the branch
                    // and office in the range is returned. This branch also selects
                    // DC.SERIE_FACTURA and MF.FECHA_FACTURA next to the trimmed serie_factura and
                    // fecha_factura columns.
                    search = " SELECT T.TARJETA, T.NOMBRE,DC.VALOR,DC.FORMA_PAGO,DC.SERIE_FACTURA,MF.FECHA_FACTURA,substring(mf.serie_factura,5,len(mf.serie_factura)) as serie_factura,mf.fecha_factura FROM dbo.tbl_maestrofact AS MF WITH (nolock) INNER JOIN dbo.tbl_desglosecanc AS DC WITH (NOLOCK) ON  MF.Serie_Factura = DC.Serie_Factura AND MF.Oficina = DC.Oficina AND MF.Sucursal = DC.Sucursal AND MF.tipo_documento = DC.tipo_documento  INNER JOIN dbo.tbl_tarjetas  AS T WITH (nolock) ON  T.FORMA_PAGO=DC.FORMA_PAGO AND T.TARJETA=DC.TARJETA AND  CONVERT(varchar,CONVERT(DATETIME, MF.fechaHora_Factura),111)+' '+CONVERT(varchar,CONVERT(DATETIME,MF.fechaHora_Factura),108) >= '" + Escapar(fechaInic) + "' AND  CONVERT(varchar,CONVERT(DATETIME, MF.fechaHora_Factura),111)+' '+CONVERT(varchar,CONVERT(DATETIME,MF.fechaHora_Factura),108) <= '" + Escapar(fechaFin) + "'  AND MF.Sucursal='" + Escapar(sucursal) + "' AND MF.Oficina='" + Escapar(oficina) + "' ";

                }

                base.ComandoSelect = base.CrearComando(search, CommandType.Text);
                base.Recuperar(dt);
                return dt;
            }
            catch (Exception e)
            {
                throw new Exception(e.Message);
                return dt;
            }
        }


        /// <summary>
        /// Lists payment lines whose forma_pago is in the caller's list, with the form description,
        /// and excludes documents of tipo 'D'. formapago is pasted as-is inside IN (...), so it
        /// must already be a comma-separated SQL list with its own quotes, such as 'X','Y'. An
        /// empty string produces IN (), which the database rejects, and the error comes back as a
        /// rethrown Exception.
        /// </summary>
        public DataTable ObtenerVentasConvSeg(string fechaInic, string fechaFin, string sucursal, string oficina, int estacionID, string usuario, String formapago)
        {

            DataTable dt = new DataTable("PV_DETALLES_APERTURA_CAJA");
            String search = "";
            try
            {
                // As in ObtenerVentasTarjetas, -1 drops the UserId condition and returns lines for
                // all users; here both branches return the same columns and neither groups.
                if (estacionID != -1)
                {
                    search = "         SELECT dc.forma_pago AS TARJETA,FP.descripcion,DC.valor,DC.forma_pago,substring(mf.serie_factura,5,len(mf.serie_factura)) as serie_factura,mf.fecha_factura " +
                        " FROM dbo.tbl_maestrofact AS MF WITH (nolock) INNER JOIN " +
                        "dbo.tbl_desglosecanc AS DC WITH (NOLOCK) ON MF.Serie_Factura = DC.Serie_Factura AND MF.Oficina = DC.Oficina AND " +
                        "MF.Sucursal = DC.Sucursal  AND MF.tipo_documento = DC.tipo_documento  INNER JOIN dbo.tbl_formapago AS FP ON DC.forma_pago=FP.forma_pago AND " +
                        " CONVERT(varchar,CONVERT(DATETIME, MF.fechaHora_Factura),111)+' '+" +
                        " CONVERT(varchar,CONVERT(DATETIME,MF.fechaHora_Factura),108) >= '" + Escapar(fechaInic) + "' AND " +
                        "  CONVERT(varchar,CONVERT(DATETIME, MF.fechaHora_Factura),111)+' '+" +
                        " CONVERT(varchar,CONVERT(DATETIME,MF.fechaHora_Factura),108) <= '" + Escapar(fechaFin) + "'" +
                        " AND " +
                        " MF.Sucursal='" + Escapar(sucursal) + "' AND MF.Oficina='" + Escapar(oficina) + "'  AND " +
                        "USERId='" + Escapar(usuario) + "' AND " +
                        "DC.forma_pago IN (" + formapago + ") AND MF.tipo_documento <> 'D' ";
                }
                else
                {
                    search = "  SELECT dc.forma_pago AS TARJETA,FP.descripcion,DC.valor,DC.forma_pago,substring(mf.serie_factura,5,len(mf.serie_factura)) as serie_factura,mf.fecha_factura " +
                        " FROM dbo.tbl_maestrofact AS MF WITH (nolock) INNER JOIN " +
                        "dbo.tbl_desglosecanc AS DC WITH (NOLOCK) ON MF.Serie_Factura = DC.Serie_Factura AND MF.Oficina = DC.Oficina AND " +
                        "MF.Sucursal = DC.Sucursal  AND MF.tipo_documento = DC.tipo_documento  INNER JOIN dbo.tbl_formapago AS FP ON DC.forma_pago=FP.forma_pago AND " +
                        " CONVERT(varchar,CONVERT(DATETIME, MF.fechaHora_Factura),111)+' '+" +
                        " CONVERT(varchar,CONVERT(DATETIME,MF.fechaHora_Factura),108) >= '" + Escapar(fechaInic) + "' AND " +
                        "  CONVERT(varchar,CONVERT(DATETIME, MF.fechaHora_Factura),111)+' '+" +
                        " CONVERT(varchar,CONVERT(DATETIME,MF.fechaHora_Factura),108) <= '" + Escapar(fechaFin) + "'" +
                        " AND " +
                        " MF.Sucursal='" + Escapar(sucursal) + "' AND MF.Oficina='" + Escapar(oficina) + "' AND " +
                        "DC.forma_pago IN (" + formapago + ") AND MF.tipo_documento <> 'D' ";
                }

                base.ComandoSelect = base.CrearComando(search, CommandType.Text);
                base.Recuperar(dt);
                return dt;
            }
            catch (Exception e)
            {
                throw new Exception(e.Message);
                return dt;
            }
        }


        //nota de venta
        public DataTable ObtenerCabAvances(string fechaInic, string fechaFin, string sucursal, string oficina)
        {

            DataTable dt = new DataTable("PV_DETALLES_APERTURA_CAJA");

            String search = "";
            try
            {

                // Reads box records of a branch and office whose FECHAHORACERRADA falls in the
                // text range. A row that has not been closed has a null closing time, so both
                // comparisons are unknown and the row is left out.
                search = " SELECT * FROM dbo.PV_APERTURACAJA WITH (NOLOCK) WHERE  CONVERT(varchar,CONVERT(DATETIME, FECHAHORACERRADA),111)+' '+CONVERT(varchar,CONVERT(DATETIME,FECHAHORACERRADA),108) >= '" + Escapar(fechaInic) + "' AND  CONVERT(varchar,CONVERT(DATETIME, FECHAHORACERRADA),111)+' '+CONVERT(varchar,CONVERT(DATETIME,FECHAHORACERRADA),108) <= '" + Escapar(fechaFin) + "' AND  SUCURSAL='" + Escapar(sucursal) + "' AND OFICINA='" + Escapar(oficina) + "'";

                base.ComandoSelect = base.CrearComando(search, CommandType.Text);
                base.Recuperar(dt);
                return dt;
            }
            catch (Exception e)
            {
                throw new Exception(e.Message);
                return dt;
            }
        }


        /// <summary>
        /// Uses the same invoice and payment join and time window as ObtenerVentasDiarias but has
        /// no UserId condition, so it covers every cashier of the branch and office. The
        /// one-row-per-payment-line repetition applies here too.
        /// </summary>
        public DataTable ObtenerResumenDiarioVentas(string fechaInic, string fechaFin, string sucursal, string oficina)
        {


            DataTable dt = new DataTable("PV_DETALLES_APERTURA_CAJA");

            String search = "";
            try
            {

                search = " SELECT * FROM dbo.tbl_maestrofact AS MF WITH (nolock) LEFT JOIN dbo.tbl_desglosecanc AS DC WITH (NOLOCK) ON  MF.Serie_Factura = DC.Serie_Factura AND MF.Oficina = DC.Oficina AND MF.Sucursal = DC.Sucursal  where  CONVERT(varchar,CONVERT(DATETIME, MF.fechaHora_Factura),111)+' '+CONVERT(varchar,CONVERT(DATETIME,MF.fechaHora_Factura),108) >= '" + Escapar(fechaInic) + "' AND  CONVERT(varchar,CONVERT(DATETIME, MF.fechaHora_Factura),111)+' '+CONVERT(varchar,CONVERT(DATETIME,MF.fechaHora_Factura),108) <= '" + Escapar(fechaFin) + "'  AND MF.Sucursal='" + Escapar(sucursal) + "' AND MF.Oficina='" + Escapar(oficina) + "' ";

                base.ComandoSelect = base.CrearComando(search, CommandType.Text);
                base.Recuperar(dt);
                return dt;
            }
            catch (Exception e)
            {
                throw new Exception(e.Message);
                return dt;
            }
        }



        /// <summary>
        /// Returns the sold lines of the given products in the range, with article description, raw
        /// amounts and a signed TOTALCARGA. prods is pasted inside IN (...) and must be a ready SQL
        /// list.
        /// </summary>
        public DataTable ObtenerVentasPines(string fechaInic, string fechaFin, string sucursal, string oficina, String prods, String usuario)
        {


            DataTable dt = new DataTable("PV_DETALLES_APERTURA_CAJA");

            String search = "";
            try
            {
                // An empty usuario selects every cashier; any other value adds MF.USERID to the
                // join filter. A null usuario throws on Equals before any SQL runs, and the catch
                // rethrows it.
                if (usuario.Equals(""))
                {
                    // TOTALCARGA is quantity times price plus Total_Iva_Item, negated for lines
                    // whose detail tipo_documento is 'D'. For example, cantidad 2, precio 3.50 and
                    // 0.84 give 7.84, or -7.84 on a 'D' line, so summing the column nets those
                    // lines against sales. Detail lines are joined to invoices on Serie_Factura
                    // alone.
                    search = " SELECT  DF.codigo_producto,RTRIM(A.descripcion) AS DESCRIPCION, DF.cantidad,DF.precio,DF.precio_total,DF.Total_Iva_Item,DF.descuento, " +
                        "CASE WHEN df.tipo_documento = 'D' " +
                        "THEN  ((DF.cantidad*DF.precio)+DF.Total_Iva_Item) *-1  ELSE ((DF.cantidad*DF.precio)+DF.Total_Iva_Item) END AS TOTALCARGA, " +
                        "MF.tipo_documento   FROM dbo.tbl_maestrofact AS MF WITH (nolock) INNER JOIN " +
                        "dbo.tbl_detallefact AS DF " +
                        "WITH (NOLOCK) ON  MF.Serie_Factura = DF.Serie_Factura INNER JOIN dbo.tbl_articulos AS A WITH (NOLOCK) ON  DF.codigo_producto=A.CODIGO AND  " +
                        "CONVERT(varchar,CONVERT(DATETIME, MF.fechaHora_Factura),111)+' '+CONVERT(varchar,CONVERT(DATETIME,MF.fechaHora_Factura),108) >= '" + Escapar(fechaInic) + "' AND  CONVERT(varchar,CONVERT(DATETIME, MF.fechaHora_Factura),111)+' '+CONVERT(varchar,CONVERT(DATETIME,MF.fechaHora_Factura),108) <= '" + Escapar(fechaFin) + "'  AND MF.Sucursal='" + Escapar(sucursal) + "' AND MF.Oficina='" + Escapar(oficina) + "'   WHERE DF.CODIGO_PRODUCTO IN (" + prods + ")";
                }
                else
                {
                    search = " SELECT  DF.codigo_producto,RTRIM(A.descripcion) AS DESCRIPCION, DF.cantidad,DF.precio,DF.precio_total,DF.Total_Iva_Item,DF.descuento, " +
                     "CASE WHEN df.tipo_documento = 'D' " +
                     "THEN  ((DF.cantidad*DF.precio)+DF.Total_Iva_Item) *-1  ELSE ((DF.cantidad*DF.precio)+DF.Total_Iva_Item) END AS TOTALCARGA, " +
                     "MF.tipo_documento   FROM dbo.tbl_maestrofact AS MF WITH (nolock) INNER JOIN " +
                     "dbo.tbl_detallefact AS DF " +
                     "WITH (NOLOCK) ON  MF.Serie_Factura = DF.Serie_Factura INNER JOIN dbo.tbl_articulos AS A WITH (NOLOCK) ON  DF.codigo_producto=A.CODIGO AND  " +
                     "CONVERT(varchar,CONVERT(DATETIME, MF.fechaHora_Factura),111)+' '+CONVERT(varchar,CONVERT(DATETIME,MF.fechaHora_Factura),108) >= '" + Escapar(fechaInic) + "' AND  CONVERT(varchar,CONVERT(DATETIME, MF.fechaHora_Factura),111)+' '+CONVERT(varchar,CONVERT(DATETIME,MF.fechaHora_Factura),108) <= '" + Escapar(fechaFin) + "'  AND MF.Sucursal='" + Escapar(sucursal) + "' AND MF.Oficina='" + Escapar(oficina) + "'  AND MF.USERID='" + Escapar(usuario) + "' WHERE DF.CODIGO_PRODUCTO IN (" + prods + ")";
                }



                base.ComandoSelect = base.CrearComando(search, CommandType.Text);
                base.Recuperar(dt);
                return dt;
            }
            catch (Exception e)
            {
                throw new Exception(e.Message);
                return dt;
            }
        }

        /// <summary>
        /// Returns every row of pv_prods_pines without a filter, in a DataTable named after that
        /// table.
        /// </summary>
        public DataTable ObtenerProdsPines()
        {

            DataTable dt = new DataTable("pv_prods_pines");

            String search = "";
            try
            {

                search = " SELECT * FROM pv_prods_pines WITH (NOLOCK)";

                base.ComandoSelect = base.CrearComando(search, CommandType.Text);
                base.Recuperar(dt);
                return dt;
            }
            catch (Exception e)
            {
                throw new Exception(e.Message);
                return dt;
            }
        }

        /// <summary>
        /// Picks one query by the TIPO code and renames the result table to match its source. The
        /// codes are distinct literals checked in sequence, so at most one branch assigns search.
        /// An unknown code leaves search empty, and that empty text still reaches CrearComando. A
        /// null TIPO throws on the first Equals and is rethrown.
        /// </summary>
        public DataTable ObtenerEstructura(String TIPO, string oficina, string sucursal, string fecha, string usuario)
        {

            DataTable dt = new DataTable("dtdatos");

            String search = "";
            try
            {
                // C returns active openings of the user in the office and branch, the same kind of
                // rows EstadoCaja finds, but with no register filter and no ordering.
                if (TIPO.Equals("C"))
                {
                    dt.TableName = "PV_APERTURACAJA";
                    search = " SELECT * FROM dbo.PV_APERTURACAJA with (nolock)  WHERE OFICINA='" + Escapar(oficina) + "' AND SUCURSAL='" + Escapar(sucursal) + "'  AND USUARIOCREACION='" + Escapar(usuario) + "' AND TIPO='APERTURA_CAJA' AND ESTADO='ACTIVO'";
                }
                if (TIPO.Equals("TCIERRES"))
                {
                    dt.TableName = "PV_APERTURACAJA";
                    // TCIERRES builds a picker list: a first row with FECHA '-1' and a prompt
                    // label, then one row per box the user closed on that day. fecha must be
                    // yyyy/mm/dd, because the appended suffixes turn the bounds into that day's
                    // 00:00:00 and 23:59:59. FECHACAJA joins 'C-', the register code, '-' and the
                    // closing time, so register 3 shows as C-3- followed by the yyyy/mm/dd
                    // hh:mi:ss text.
                    search = " SELECT '-1' AS FECHA,'[SELECCIONE UNA OPCIÓN]' AS FECHACAJA " +
                        " UNION ALL " +
                        " SELECT CONVERT(varchar,CONVERT(DATETIME, FECHAHORACERRADA),111)+' '+" +
                        "CONVERT(varchar,CONVERT(DATETIME,FECHAHORACERRADA),108) AS FECHA,'C-'+CONVERT(varchar,CODCAJAREG)+'-'+(CONVERT(varchar,CONVERT(DATETIME, FECHAHORACERRADA),111)+' '+" +
                        "CONVERT(varchar,CONVERT(DATETIME,FECHAHORACERRADA),108))AS FECHACAJA " +
                        " FROM dbo.PV_APERTURACAJA with (nolock)  WHERE OFICINA='" + Escapar(oficina) + "' AND SUCURSAL='" + Escapar(sucursal) + "' AND " +
                        " USUARIOCREACION='" + Escapar(usuario) + "' AND TIPO='CIERRE_CAJA' AND ESTADO='CERRADA' AND   " +
                        "CONVERT(varchar,CONVERT(DATETIME, FECHAHORACERRADA),111)+' '+" +
                        " CONVERT(varchar,CONVERT(DATETIME,FECHAHORACERRADA),108) >='" + Escapar(fecha) + " 00:00:00' AND " +
                        "CONVERT(varchar,CONVERT(DATETIME, FECHAHORACERRADA),111)+' '+" +
                        "CONVERT(varchar,CONVERT(DATETIME,FECHAHORACERRADA),108) <='" + Escapar(fecha) + " 23:59:59'";
                }
                // TCABCIERRES matches the closing-time text exactly, down to the second, with no
                // office, branch or user filter. fecha here must be a full yyyy/mm/dd hh:mi:ss
                // value, such as a FECHA taken from the TCIERRES list.
                if (TIPO.Equals("TCABCIERRES"))
                {
                    dt.TableName = "PV_APERTURACAJA";
                    search = " SELECT * FROM dbo.PV_APERTURACAJA WITH (NOLOCK)  WHERE  " +
                        "CONVERT(varchar,CONVERT(DATETIME, FECHAHORACERRADA),111)+' '+" +
                        "CONVERT(varchar,CONVERT(DATETIME,FECHAHORACERRADA),108)='" + Escapar(fecha) + "'";
                }
                // TDETCIERRES reuses the usuario argument as a list of opening ids pasted unquoted
                // into IN (...), for example 12,15. Each detail row comes back joined with its
                // header columns.
                if (TIPO.Equals("TDETCIERRES"))
                {
                    dt.TableName = "PV_APERTURACAJA";
                    search = " SELECT * FROM dbo.PV_DETALLES_APERTURA_CAJA DA (NOLOCK) " +
                        "INNER JOIN dbo.PV_APERTURACAJA  AS A(NOLOCK)  ON DA.IDAPERTURACAJA=A.IDAPERTURACAJA " +
                        "WHERE DA.IDAPERTURACAJA IN (" + usuario + ")";
                }

                // D and DCIERRE read detail rows of advances and closings for the user, ACTIVO and
                // CONCILIADO respectively. CCIERRE, DAVANCES, CCAB and CDET apply the same office,
                // branch and user filter to CONCILIADO rows and differ only in table and TIPO
                // restriction.
                if (TIPO.Equals("D"))
                {
                    dt.TableName = "PV_DETALLES_APERTURA_CAJA";
                    search = " SELECT * FROM dbo.PV_DETALLES_APERTURA_CAJA with (nolock) WHERE OFICINA='" + Escapar(oficina) + "' AND " +
                        "SUCURSAL='" + Escapar(sucursal) + "' AND USUARIOCREACION='" + Escapar(usuario) + "' AND (TIPO='AVANCE_EFECTIVO' OR  " +
                        "TIPO='CIERRE_CAJA') AND ESTADO='ACTIVO'";
                }

                if (TIPO.Equals("CCIERRE"))
                {
                    dt.TableName = "PV_APERTURACAJA";
                    search = " SELECT * FROM dbo.PV_APERTURACAJA with (nolock)  WHERE OFICINA='" + Escapar(oficina) + "' AND " +
                        "SUCURSAL='" + Escapar(sucursal) + "'  AND USUARIOCREACION='" + Escapar(usuario) + "' AND TIPO='APERTURA_CAJA' AND " +
                        "ESTADO='CONCILIADO'";
                }

                if (TIPO.Equals("DCIERRE"))
                {
                    dt.TableName = "PV_DETALLES_APERTURA_CAJA";
                    search = " SELECT * FROM dbo.PV_DETALLES_APERTURA_CAJA with (nolock) WHERE OFICINA='" + Escapar(oficina) + "' AND " +
                        "SUCURSAL='" + Escapar(sucursal) + "' AND USUARIOCREACION='" + Escapar(usuario) + "' AND " +
                        "(TIPO='AVANCE_EFECTIVO' OR  TIPO='CIERRE_CAJA') AND ESTADO='CONCILIADO'";
                }

                if (TIPO.Equals("DAVANCES"))
                {
                    dt.TableName = "PV_APERTURACAJA";
                    search = " SELECT * FROM dbo.PV_APERTURACAJA with (nolock) WHERE OFICINA='" + Escapar(oficina) + "' AND " +
                        "SUCURSAL='" + Escapar(sucursal) + "' AND USUARIOCREACION='" + Escapar(usuario) + "' AND " +
                        "(TIPO='AVANCE_EFECTIVO' OR  TIPO='CIERRE_CAJA') AND ESTADO='CONCILIADO'";
                }
                if (TIPO.Equals("CCAB"))
                {
                    dt.TableName = "PV_APERTURACAJA";
                    search = " SELECT * FROM dbo.PV_APERTURACAJA with (nolock) WHERE OFICINA='" + Escapar(oficina) + "' AND " +
                        "SUCURSAL='" + Escapar(sucursal) + "' AND USUARIOCREACION='" + Escapar(usuario) + "' AND " +
                        "ESTADO='CONCILIADO'";
                }

                if (TIPO.Equals("CDET"))
                {
                    dt.TableName = "PV_DETALLES_APERTURA_CAJA";
                    search = " SELECT * FROM dbo.PV_DETALLES_APERTURA_CAJA with (nolock) WHERE OFICINA='" + Escapar(oficina) + "' " +
                        "AND SUCURSAL='" + Escapar(sucursal) + "' AND USUARIOCREACION='" + Escapar(usuario) + "' AND " +
                        "ESTADO='CONCILIADO'";
                }
                // Runs whatever text the branches left in search; the table name set above is the
                // one the caller receives.
                base.ComandoSelect = base.CrearComando(search, CommandType.Text);
                base.Recuperar(dt);
                return dt;
            }
            catch (Exception e)
            {
                throw new Exception(e.Message);
                return dt;
            }
        }


        //Se obtiene el codigo para poder agregarselo a los detalles de apertura
        public Int64 ObtenerCodigo()
        {

            DataTable dt = new DataTable("PV_DETALLES_APERTURA_CAJA");

            String search = "";
            try
            {

                // The next opening id is MAX(IDAPERTURACAJA) plus one, so a maximum of 41 makes
                // the method return 42.
                search = " SELECT MAX(IDAPERTURACAJA) as CODIGO FROM dbo.PV_APERTURACAJA with (nolock)";

                base.ComandoSelect = base.CrearComando(search, CommandType.Text);
                base.Recuperar(dt);

                // With no rows in the source table MAX is null, its text is empty, and the method
                // returns 1; an empty result set returns -1, the same value the catch returns.
                if (dt.Rows.Count > 0)
                {
                    if (dt.Rows[0]["CODIGO"].ToString().Equals(""))
                        return 1;
                    // Convert.ToInt32 parses the text, so a maximum above the Int32 range throws
                    // and ends in the catch, which returns -1.
                    return Convert.ToInt32(dt.Rows[0]["CODIGO"].ToString()) + 1;
                }
                else
                {
                    return -1;
                }
            }
            catch (Exception e)
            {
                new Exception(e.Message);
                return -1;
            }
        }

        //Se borran los detalles de la apertura de caja
        public bool borrarDetallesAperturaCaja(DataSet ds)
        {
            // The transaction is opened before the try, so a failure inside CrearTransaccion
            // propagates instead of returning false. Only the DataSet's first table is saved, and
            // only when it has rows; an empty table still commits and returns true.
            IDbTransaction localTrans = base.CrearTransaccion();
            try
            {

                // Copy carries the rows together with their row states, and Grabar works on that
                // copy, so the caller's DataSet is not altered by the save.
                DataTable dt = ds.Tables[0].Copy();
                if (dt.Rows.Count > 0)
                    base.Grabar(dt);

                localTrans.Commit();
                return true;
            }
            catch (Exception e)
            {
                // Any exception, including a DataSet with no tables, triggers a rollback and a
                // false return; the message is discarded, so callers only learn that the save
                // failed.
                if (localTrans != null)
                    localTrans.Rollback();
                return false;
            }
            finally
            {
                // Runs on success and on failure; the connection is closed only when the
                // transaction still reports one, and the local reference is then cleared.
                if (localTrans != null)
                {
                    if (localTrans.Connection != null)
                        localTrans.Connection.Close();
                    localTrans = null;
                }
            }
        }

        /// <summary>
        /// Saves a box opening as one unit from a DataSet whose first five tables are, by position:
        /// header, details, header deletions, detail deletions and a price table. A DataSet with
        /// fewer than five tables throws at the indexing, which the catch turns into a rollback and
        /// false.
        /// </summary>
        public bool guardarAperturaCaja(DataSet dsAperturaCaja)
        {

            IDbTransaction localTrans = base.CrearTransaccion();
            try
            {

                DataTable dt = dsAperturaCaja.Tables[0].Copy();
                DataTable dtDet = dsAperturaCaja.Tables[1].Copy();
                DataTable dtDelete = dsAperturaCaja.Tables[2].Copy();
                DataTable dtDeleteDet = dsAperturaCaja.Tables[3].Copy();
                DataTable dtAgrPreciosTransf = dsAperturaCaja.Tables[4].Copy();

                // With no header deletions, the order is header, details, price table; otherwise
                // the deletions are interleaved as header, header deletions, details, detail
                // deletions, price table. Headers are written first in both orders, ahead of the
                // details. Empty tables are skipped, so an all-empty DataSet commits with nothing
                // written and still returns true.
                if (dtDelete.Rows.Count == 0)
                {
                    if (dt.Rows.Count > 0)
                        base.Grabar(dt);

                    if (dtDet.Rows.Count > 0)
                        base.Grabar(dtDet);

                    if (dtAgrPreciosTransf.Rows.Count > 0)
                        base.Grabar(dtAgrPreciosTransf);
                }
                else
                {

                    if (dt.Rows.Count > 0)
                        base.Grabar(dt);

                    if (dtDelete.Rows.Count > 0)
                        base.Grabar(dtDelete);

                    if (dtDet.Rows.Count > 0)
                        base.Grabar(dtDet);

                    if (dtDeleteDet.Rows.Count > 0)
                        base.Grabar(dtDeleteDet);

                    if (dtAgrPreciosTransf.Rows.Count > 0)
                        base.Grabar(dtAgrPreciosTransf);
                }

                localTrans.Commit();
                return true;
            }
            catch (Exception e)
            {
                if (localTrans != null)
                    localTrans.Rollback();
                return false;
            }
            finally
            {
                if (localTrans != null)
                {
                    if (localTrans.Connection != null)
                        localTrans.Connection.Close();
                    localTrans = null;
                }
            }

        }

        //Obtener formas de pagos
        public DataTable ObtenerFormasPago(String Oficina)
        {
            try
            {
                // Lists the agreements tied to one office together with their payment-form rows;
                // an agreement with several forms appears once per form. Any failure returns null
                // instead of throwing, so callers must check for null before using the table.
                DataTable dt = new DataTable("tbl_FormasPago");
                String search = "SELECT * FROM " +
                    "dbo.CONVENIO_FAC AS cf WITH (nolock)" +
                    " INNER JOIN " +
                    "dbo.CONVENIO_FORMAPAGO AS cfp WITH (nolock)" +
                    " ON cf.ID_CONVENIO = cfp.ID_CONVENIO " +
                    " INNER JOIN dbo.CONVENIO_OFICINA AS CO WITH (nolock) ON cfp.ID_CONVENIO = CO.ID_CONVENIO " +
                    " WHERE CO.OFICINA='" + Escapar(Oficina) + "'";


                base.ComandoSelect = base.CrearComando(search, CommandType.Text);
                base.Recuperar(dt);

                return dt;
            }
            catch
            {
                return null;
            }

        }

        public DataTable ObtenerFormasPago(String Where, String Oficina)
        {
            try
            {
                DataTable dt = new DataTable("tbl_FormasPago");
                // Starts from every payment form and left-joins its cards, then agreements that
                // match either the card (form and tarjeta) or, for forms abbreviated CTA, the form
                // alone. Forms without cards or agreements still appear, with nulls in those
                // columns.
                string search = "select c.*,fp.descripcion,fp.Estado as estadofp,fp.forma_pago as idformapago ,fp.abreviatura,vistaFacturacion, t.nombre,t.porcentaje_comision "
                    + ", t.codigo_alterno,t.plazo_vencimiento, t.tarjeta as idtarjeta , co.oficina, tipo_idemisor, numero_idemisor "
                    + "from tbl_formapago fp (nolock) "
                    + " left outer join tbl_tarjetas t (nolock) on fp.forma_pago = t.forma_pago left outer join CONVENIO_FAC c (nolock) "
                    + " on (t.FORMA_PAGO = c.forma_pago and t.tarjeta = c.tarjeta ) or(fp.FORMA_PAGO = c.forma_pago and abreviatura = 'CTA') "
                    + "left outer join dbo.CONVENIO_OFICINA co (nolock) on c.id_convenio = co.id_convenio @OFICINA ";
                // The @OFICINA token is replaced inside the ON clause of the last LEFT JOIN, not
                // in a WHERE. A given office only blanks the office columns of agreements that
                // belong to other offices and never removes payment-form rows; an empty value
                // keeps every office.
                if (Oficina.Equals(""))
                    search = search.Replace("@OFICINA", "");
                else
                    search = search.Replace("@OFICINA", " AND co.oficina = '" + Escapar(Oficina) + "'");
                // Where is appended verbatim after the joins and may use the fp, t, c and co
                // aliases; row-level filtering, office included, has to be done here.
                if (!Where.Equals(""))
                    search += " where " + Where;

                base.ComandoSelect = base.CrearComando(search, CommandType.Text);
                base.Recuperar(dt);

                return dt;
            }
            catch
            {
                return null;
            }

        }



        //ObtenerBarrasDesc
        public DataTable ObtenerBarrasDesc(String Oficina, string Sucursal)
        {
            try
            {
                DataTable dt = new DataTable("CONVENIO_FAC_COD_BARRA");
                // Returns active bar-code discounts assigned to the branch and office, with their
                // start and end as yyyy/mm/dd text. A row passes when ES_INDEFINIDO is 'S', when
                // today's yyyy/mm/dd lies between the agreement's start and end, or when the
                // agreement has no FORMA_PAGO. A bar-code id of 0 is excluded. The inner joins
                // drop codes without an agreement row, and any failure returns null.
                String search = "SELECT cfb.id_conv_barra,cfb.cod_barra,cfb.descripcion,cfb.porc_desc,cf.ID_CONVENIO,cfb.valida_empleado,  cbo.ID_CONV_BARRA,cbo.OFICINA,cbo.SUCURSAL,  CONVERT(varchar,CONVERT(DATETIME, CBO.FECHA_INICIO),111) AS FECHA_INICIO,  CONVERT(varchar,CONVERT(DATETIME, CBO.FECHA_FIN),111) AS FECHA_FIN  FROM dbo.CONVENIO_FAC cf WITH(NOLOCK) INNER JOIN dbo.CONVENIO_FAC_COD_BARRA cfb WITH(nolock) ON cf.id_conv_barra = cfb.id_conv_barra  INNER JOIN dbo.CONVENIOS_COD_BARRA_OFICINAS AS CBO WITH(nolock) ON  cfb.id_conv_barra = CBO.ID_CONV_BARRA WHERE cfb.estado='ACTIVO' AND cfb.id_conv_barra!=0 AND (((ES_INDEFINIDO  = 'S') or (convert(varchar,FECHA_INICIO_CONVENIO,111) <= convert(varchar,GETDATE(),111) and convert(varchar,FECHA_FIN_CONVENIO,111) >= convert(varchar,GETDATE(),111))) or (cf.FORMA_PAGO is null)) AND CBO.Oficina='" + Escapar(Oficina) + "' AND CBO.Sucursal='" + Escapar(Sucursal) + "'";


                base.ComandoSelect = base.CrearComando(search, CommandType.Text);
                base.Recuperar(dt);

                return dt;
            }
            catch
            {
                return null;
            }

        }
        /// <summary>
        /// Applies the same filters as ObtenerBarrasDesc and adds agreement name, extra discount
        /// and commission columns. The RIGHT JOIN keeps bar codes that have no agreement: their cf
        /// columns are null, so cf.FORMA_PAGO is null holds and they pass the date condition.
        /// </summary>
        public DataTable ObtenerBarrasDescSinCon(String oficina, string Sucursal)
        {
            try
            {
                DataTable dt = new DataTable("CONVENIO_FAC_COD_BARRA");
                String search = "SELECT cfb.id_conv_barra,cfb.cod_barra,cfb.descripcion,cfb.porc_desc,cf.ID_CONVENIO,cfb.valida_empleado,cf.NOMBRE_CONVENIO,cf.DESCUENTO_ADICIONAL,cf.porc_comision,  cbo.ID_CONV_BARRA,cbo.OFICINA,cbo.SUCURSAL,  CONVERT(varchar,CONVERT(DATETIME, CBO.FECHA_INICIO),111) AS FECHA_INICIO,  CONVERT(varchar,CONVERT(DATETIME, CBO.FECHA_FIN),111) AS FECHA_FIN FROM dbo.CONVENIO_FAC cf WITH(NOLOCK) RIGHT JOIN dbo.CONVENIO_FAC_COD_BARRA cfb WITH(nolock) ON cf.id_conv_barra = cfb.id_conv_barra  inner join dbo.CONVENIOS_COD_BARRA_OFICINAS AS CBO WITH(nolock) ON  cfb.id_conv_barra = CBO.ID_CONV_BARRA WHERE cfb.estado='ACTIVO' AND cfb.id_conv_barra!=0 AND (((ES_INDEFINIDO  = 'S') or (convert(varchar,FECHA_INICIO_CONVENIO,111) <= convert(varchar,GETDATE(),111) and convert(varchar,FECHA_FIN_CONVENIO,111) >= convert(varchar,GETDATE(),111))) or (cf.FORMA_PAGO is null)) AND  CBO.Oficina='" + Escapar(oficina) + "' AND CBO.Sucursal='" + Escapar(Sucursal) + "'";

                base.ComandoSelect = base.CrearComando(search, CommandType.Text);
                base.Recuperar(dt);

                return dt;
            }
            catch
            {
                return null;
            }

        }

        /// <summary>
        /// TOP (0) returns no rows but still fills the column layout, giving an empty table shaped
        /// like PV_DEPOSITOSCAJA; null on failure.
        /// </summary>
        public DataTable ObtenerEstrDepositos()
        {
            try
            {
                DataTable dt = new DataTable("PV_DEPOSITOSCAJA");
                String search = "select top(0) * from PV_DEPOSITOSCAJA with (nolock) ";

                base.ComandoSelect = base.CrearComando(search, CommandType.Text);
                base.Recuperar(dt);

                return dt;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Saves the DataSet's first four tables in position order inside one transaction, skipping
        /// empty ones. A DataSet with fewer than four tables throws at the indexing, rolls back and
        /// returns false.
        /// </summary>
        public bool guardarDepositos(DataSet dsGuardaDepositos)
        {
            IDbTransaction localTrans = base.CrearTransaccion();
            try
            {

                DataTable dt1 = dsGuardaDepositos.Tables[0].Copy();
                DataTable dt2 = dsGuardaDepositos.Tables[1].Copy();
                DataTable dt3 = dsGuardaDepositos.Tables[2].Copy();
                DataTable dt4 = dsGuardaDepositos.Tables[3].Copy();

                if (dt1.Rows.Count > 0)
                    base.Grabar(dt1);

                if (dt2.Rows.Count > 0)
                    base.Grabar(dt2);

                if (dt3.Rows.Count > 0)
                    base.Grabar(dt3);

                if (dt4.Rows.Count > 0)
                    base.Grabar(dt4);

                localTrans.Commit();
                return true;
            }
            catch (Exception e)
            {
                if (localTrans != null)
                    localTrans.Rollback();
                return false;
            }
            finally
            {
                if (localTrans != null)
                {
                    if (localTrans.Connection != null)
                        localTrans.Connection.Close();
                    localTrans = null;
                }
            }
        }


        /// <summary>
        /// Reads the register differences for a user's box on one opening day. fecha must be
        /// yyyy/mm/dd to equal the style 111 text of FECHA_APERTURA. Returns null on failure.
        /// </summary>
        public DataTable ObtenerEstrDifCajas(string sucursal, string oficina, string fecha, string usuario, int codcaja)
        {
            try
            {
                DataTable dt = new DataTable("PV_DIFERENCIASCAJA");
                String search = "SELECT * FROM dbo.PV_DIFERENCIASCAJA WITH (NOLOCK)  " +
                    "WHERE SUCURSAL='" + Escapar(sucursal) + "' AND OFICINA='" + Escapar(oficina) + "' AND " +
                    "CONVERT(VARCHAR,FECHA_APERTURA,111)='" + Escapar(fecha) + "'  AND " +
                    "USUARIOCREACION='" + Escapar(usuario) + "' AND CODCAJAREG=" + codcaja.ToString();


                base.ComandoSelect = base.CrearComando(search, CommandType.Text);
                base.Recuperar(dt);

                return dt;

            }
            catch
            {
                return null;
            }
        }

        public DataTable ObtenerMargenPorFarmacia(string sucursal, string oficina)
        {
            try
            {
                DataTable dt = new DataTable("PV_OFICINA_MARGENDIFERENCIAS");

                String search = "";
                // A non-empty sucursal selects one office and branch using quoted values. An empty
                // sucursal switches to a list form where oficina is pasted unquoted inside IN
                // (...), so the caller must supply already quoted codes such as 'A','B'.
                if (!sucursal.Equals(""))
                    search = "SELECT * FROM dbo.PV_OFICINA_MARGENDIFERENCIAS WITH (NOLOCK)  " +
                    "WHERE OFICINA='" + Escapar(oficina) + "' AND SUCURSAL='" + Escapar(sucursal) + "'";
                else
                    search = "SELECT * FROM dbo.PV_OFICINA_MARGENDIFERENCIAS WITH (NOLOCK)  " +
                    "WHERE OFICINA in(" + oficina + ")";

                base.ComandoSelect = base.CrearComando(search, CommandType.Text);
                base.Recuperar(dt);

                return dt;

            }
            catch
            {
                return null;
            }
        }


        /// <summary>
        /// Has the same two modes as ObtenerMargenPorFarmacia, applied to PV_IMPRIMIROFICINAS: one
        /// office and branch, or an IN list of offices when sucursal is empty.
        /// </summary>
        public DataTable ObtenerReimprFacts(string sucursal, string oficina)
        {
            try
            {
                DataTable dt = new DataTable("PV_IMPRIMIROFICINAS");

                String search = "";
                if (!sucursal.Equals(""))
                    search = "SELECT * FROM dbo.PV_IMPRIMIROFICINAS WITH (NOLOCK)  " +
                    "WHERE OFICINA='" + Escapar(oficina) + "' AND SUCURSAL='" + Escapar(sucursal) + "'";
                else
                    search = "SELECT * FROM dbo.PV_IMPRIMIROFICINAS WITH (NOLOCK)  " +
                    "WHERE OFICINA in(" + oficina + ")";

                base.ComandoSelect = base.CrearComando(search, CommandType.Text);
                base.Recuperar(dt);

                return dt;

            }
            catch
            {
                return null;
            }

        }

        /// <summary>
        /// Answers CAJA_ABIERTA when at least one active opening exists for the user, register code
        /// and office, and CAJA_CERRADA otherwise. There is no try, so database errors reach the
        /// caller unchanged.
        /// </summary>
        public String esCajaAbierta(string oficina, string fecha, int idCajaReg, string usuario)
        {
            DataTable dt = new DataTable("PV_APERTURACAJA");

            String search = "SELECT * FROM dbo.PV_APERTURACAJA WITH (NOLOCK)  " +
                "WHERE USUARIOCREACION='" + Escapar(usuario) + "' AND TIPO='APERTURA_CAJA'  AND ESTADO='ACTIVO' AND CODCAJAREG=" + idCajaReg.ToString() +
                " AND OFICINA='" + Escapar(oficina) + "' AND ESTADO='ACTIVO'";


            base.ComandoSelect = base.CrearComando(search, CommandType.Text);
            base.Recuperar(dt);
            if (dt.Rows.Count > 0)
                return "CAJA_ABIERTA";
            else
                return "CAJA_CERRADA";
        }

        /// <summary>
        /// Adds up VALORAPERTURA over the user's advance rows for the register and office on the
        /// given yyyy/mm/dd day: advances of 50 and 25.50 give 75.50.
        /// </summary>
        public decimal valEfectivo(string oficina, string fecha, int idCajaReg, string usuario)
        {
            DataTable dt = new DataTable("PV_APERTURACAJA");

            String search = "SELECT SUM(VALORAPERTURA) AS TOTALAVANCES FROM dbo.PV_APERTURACAJA WITH (NOLOCK)  " +
            "WHERE CONVERT(VARCHAR,FECHA_APERTURA,111)='" + Escapar(fecha) + "' AND TIPO='AVANCE_EFECTIVO' AND " +
            " USUARIOCREACION='" + Escapar(usuario) + "' AND CODCAJAREG=" + idCajaReg.ToString() +
            " AND OFICINA='" + Escapar(oficina) + "'";

            base.ComandoSelect = base.CrearComando(search, CommandType.Text);
            base.Recuperar(dt);
            // SUM over no matching rows yields null, which prints as an empty string and becomes
            // 0; -1 is returned only when the result has no row at all.
            if (dt.Rows.Count > 0)
                return Convert.ToDecimal(dt.Rows[0]["TOTALAVANCES"].ToString().Equals("") ? "0" : dt.Rows[0]["TOTALAVANCES"].ToString());
            else
                return -1;
        }


        /// <summary>
        /// Reads every active detail row of one user's box in the office and branch, across all
        /// days; null on failure.
        /// </summary>
        public DataTable obtenerTodosDetalles(string oficina, string fecha, int idCajaReg, string usuario, string sucursal)
        {
            try
            {
                DataTable dt = new DataTable("PV_DETALLES_APERTURA_CAJA");
                String search = "SELECT * FROM dbo.PV_DETALLES_APERTURA_CAJA with (nolock)  WHERE " +
                    "OFICINA='" + Escapar(oficina) + "' AND SUCURSAL='" + Escapar(sucursal) + "' AND " +
                    "USUARIOCREACION='" + Escapar(usuario) + "' AND CODCAJAREG=" + idCajaReg.ToString() +
                    " AND ESTADO='ACTIVO'";

                base.ComandoSelect = base.CrearComando(search, CommandType.Text);
                base.Recuperar(dt);
                return dt;

            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Reads the PV_FACTURACIONVENTAS rows for the user, branch and office, matching the
        /// register code against ESTACIONID; null on failure.
        /// </summary>
        public DataTable obtenerValorFactura(string oficina, int idCajaReg, string usuario, string sucursal)
        {
            try
            {
                DataTable dt = new DataTable("PV_FACTURACIONVENTAS");
                String search = " SELECT * FROM dbo.PV_FACTURACIONVENTAS WITH (NOLOCK)  " +
                    "WHERE Sucursal='" + Escapar(sucursal) + "' AND Oficina='" + Escapar(oficina) + "' " +
                    " AND ESTACIONID=" + idCajaReg.ToString() + " AND " +
                    "UserId='" + Escapar(usuario) + "'";
                base.ComandoSelect = base.CrearComando(search, CommandType.Text);
                base.Recuperar(dt);
                return dt;
            }
            catch
            {
                return null;
            }
        }

        public DataTable obtenerUsuariosOficina(string fechaDesde, string fechaHasta)
        {
            try
            {
                DataTable dt = new DataTable("tbl_UsuariosBodega");
                // Builds a user picker for boxes closed in the time range: first a placeholder row
                // whose other columns are '-1', then one row per distinct user, branch and office,
                // with idbodega copied from OFICINA and a fixed compania literal. UNION ALL keeps
                // the placeholder even when the second part returns nothing.
                String search = " SELECT "+
				" '[SELECCIONE UNA OPCION]' AS usuario,"+
				" '-1' AS sucursal,"+
				" '-1' AS oficina,"+
				" '-1' AS compania,"+
                " '-1' AS idbodega"+
				" UNION ALL"+
				" SELECT "+
				" DISTINCT USUARIOCREACION AS usuario,sucursal," +
                " oficina," +
                " '002' AS compania," +
				" OFICINA AS idbodega"+
				" FROM"+ 
				" dbo.PV_APERTURACAJA WITH (NOLOCK) "+
				" WHERE "+ 
				" CONVERT(varchar,CONVERT(DATETIME, FECHAHORACERRADA),111)+' '+"+
				" CONVERT(varchar,CONVERT(DATETIME,FECHAHORACERRADA),108)>='"+Escapar(fechaDesde)+"' AND"+
				" CONVERT(varchar,CONVERT(DATETIME, FECHAHORACERRADA),111)+' '+"+
				" CONVERT(varchar,CONVERT(DATETIME,FECHAHORACERRADA),108)<='"+Escapar(fechaHasta)+"'";
                
                base.ComandoSelect = base.CrearComando(search, CommandType.Text);
                base.Recuperar(dt);
                return dt;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Returns PV_MINAVANCESVALORES rows whose active period covers the given yyyy/mm/dd day,
        /// joined to their detail rows for the branch and office. Both ends are inclusive because
        /// the bounds use &lt;= and &gt;=.
        /// </summary>
        public DataTable obtenerAvancesOficina(string oficina, string sucursal,string fechaOficina)
        {
            try
            {
                DataTable dt = new DataTable("tbl_UsuariosBodega");
                String search = " SELECT    "+
								" *FROM  "+
								"        PV_MINAVANCESVALORES AS MAV WITH (nolock) INNER JOIN "+
							    "        dbo.PV_MINAVANCESDETALLES AS MVD  WITH (nolock) ON  "+
								"        MAV.IDMINAVANCES = MVD.IDMINAVANCES AND MVD.SUCURSAL='"+Escapar(sucursal)+"' AND MVD.OFICINA='"+Escapar(oficina)+"'  "+
								" WHERE   "+
								" ( "+
								" (CONVERT(VARCHAR,MAV.FECHAINICIO,111) <= '"+Escapar(fechaOficina)+"') AND  "+
								" (CONVERT(VARCHAR,MAV.FECHAFIN,111) >= '"+Escapar(fechaOficina)+"') "+
								" ) AND MAV.ESTADO='ACTIVO'";
                base.ComandoSelect = base.CrearComando(search, CommandType.Text);
                base.Recuperar(dt);
                return dt;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Selects PV_MINAVANCESVALORES rows whose FECHAFIN day is strictly before fechaFin and
        /// whose ESTADO is not yet CADUCADO; a row ending on fechaFin itself is not included.
        /// </summary>
        public DataTable obtenerAvancesCaducados(string fechaFin)
        {
            try
            {
                DataTable dt = new DataTable("PV_MINAVANCESVALORES");
                String search = "  SELECT  "+
								" *"+
								" FROM  "+
								" PV_MINAVANCESVALORES AS MAV WITH (nolock)"+
								" WHERE "+
                                " (CONVERT(VARCHAR,MAV.FECHAFIN,111) < '" + Escapar(fechaFin) + "') " +
				                " AND ESTADO<>'CADUCADO'";
                
                base.ComandoSelect = base.CrearComando(search, CommandType.Text);
                base.Recuperar(dt);
                return dt;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Returns the whole numfacturas table, or null on failure.
        /// </summary>
        public DataTable obtenerNumeroFactura()
        {
            try
            {
                DataTable dt = new DataTable("numfacturas");
                String search = "  SELECT * FROM numfacturas with (nolock)";
                
                base.ComandoSelect = base.CrearComando(search, CommandType.Text);
                base.Recuperar(dt);
                return dt;
            }
            catch
            {
                return null;
            }
        }


        public DataTable ObtenerFacturas(String Where)
        {
            DataTable dt = new DataTable("tbl_Facturas");

            // Lists invoices with client name and totals; Estatus shows ACTIVA for 'A' and ANULADA
            // for any other code. ANULAR comes from a self-join on active documents of the same
            // office and branch whose numero_devolucion points at this invoice: with none it reads
            // SI, otherwise it holds that document's serie, and two such documents give two rows.
            String search = "select mf.tipo_documento, mf.numero_factura,mf.tipo_idcliente, mf.numero_idcliente,mf.fecha_factura,mf.totalfactura,mf.serie_factura, " +
 "cli.nombre_razon,case when mf.estatus = 'A' then 'ACTIVA' else 'ANULADA' end as Estatus, " +
 "mf.estacionid, mf.userid, mf.subtotal, mf.subtotal_noiva, mf.valoriva, mf.descuento_factura, mf.comentario ,mf.subtotalventa, " +
 "mf.descuento,mf.totalfactura,ISNULL(mfd.Serie_Factura,'SI') ANULAR from tbl_maestrofact mf (nolock) " +
 "inner join tbl_clientes cli (nolock) on mf.numero_idcliente = cli.numero_idcliente " +
 "left JOIN dbo.tbl_maestrofact mfd WITH(NOLOCK)   ON mf.numero_factura=mfd.numero_devolucion and mfd.estatus='A' " +
 " AND mf.oficina=mfd.oficina AND mf.sucursal=mfd.Sucursal";
            // Where is appended verbatim and should use the mf, cli and mfd aliases; there is no
            // try block, so a clause the database rejects throws straight to the caller.
            if (!Where.Equals(""))
                search = search + " WHERE " + Where;

            base.ComandoSelect = base.CrearComando(search, CommandType.Text);
            base.Recuperar(dt);

            return dt;
        }

        public DataTable SacaCajasActivasUsuario(String usuario,String fecha_factura)
        {
            DataTable dt = new DataTable("tbl_Facturas");

            // Finds the user's active openings that started at or before the invoice moment.
            // usuario is trimmed before escaping, so a name passed with trailing spaces still
            // matches the stored one.
            String search = " SELECT * FROM dbo.PV_APERTURACAJA WHERE USUARIOCREACION='" + Escapar(usuario.Trim()) + "' AND ESTADO='ACTIVO' ";
            search += " AND CONVERT( DATETIME, CONVERT(VARCHAR,FECHAHORAAPERTURA,111)+ ' '+ CONVERT(VARCHAR,FECHAHORAAPERTURA,108) ) <= ";
            // fecha_factura is converted to DATETIME with style 111, rendered back as yyyy/mm/dd
            // plus hh:mi:ss and converted again, so both sides are compared as datetimes rather
            // than as text.
            search += " CONVERT(DATETIME,CONVERT(VARCHAR,CONVERT(DATETIME,'" + Escapar(fecha_factura) + "',111),111)+' '+CONVERT(VARCHAR,CONVERT(DATETIME,'" + Escapar(fecha_factura) + "',111),108) ) ";


            base.ComandoSelect = base.CrearComando(search, CommandType.Text);
            base.Recuperar(dt);

            return dt;
        }




        public DataTable ObtenerDetalleFacturas(String Where)
        {
            DataTable dt = new DataTable("tbl_DetalleFacturas");

            // PRECIOTOTAL is cantidad times precio plus total_iva_item. entero and fraccion split
            // the quantity by valor_pos: cantidad 25 with valor_pos 10 gives entero 2 and fraccion
            // 25 - 20 = 5. A valor_pos of 0 makes the division raise a database error.
            String search = "select art.codigo,serie_factura,secuencial," +
                "df.cantidad,df.precio,df.descuento, df.precio_total,df.valor_iva,total_iva_item,df.tipoproducto," +
                "art.DESCRIPCION, (df.cantidad*df.precio+total_iva_item) AS PRECIOTOTAL," +
                "art.valor_pos,CONVERT(INT, df.cantidad / art.valor_pos) entero," +
                "df.cantidad - (CONVERT(INT,df.cantidad/art.valor_pos)*art.valor_pos) fraccion " +
                "from tbl_detallefact df (nolock) inner join tbl_articulos " +
                "art (nolock) on df.codigo_producto = art.codigo";
            
            if (!Where.Equals(""))
                search = search + " WHERE " + Where;

            base.ComandoSelect = base.CrearComando(search, CommandType.Text);
            base.Recuperar(dt);

            return dt;
        }
        /// <summary>
        /// codigos is pasted inside IN (...) and must already be a SQL list carrying whatever
        /// quotes the codes need; there is no try, so errors propagate.
        /// </summary>
        public DataTable ObtenerArticulos(String codigos)
        {
            DataTable dt = new DataTable("tbl_articulos");

            String search = "SELECT * FROM dbo.tbl_articulos WITH(nolock) WHERE codigo IN (" + codigos + ") ";

            base.ComandoSelect = base.CrearComando(search, CommandType.Text);
            base.Recuperar(dt);
            
            return dt;
        }








        #endregion
         
        #region 16-08-2012 FACTURACION

        /// <summary>
        /// Computes the next PV_FACTURAS_MEDICOS id as MAX+1, with ISNULL turning an empty table
        /// into 0 so the first id is 1; a maximum of 17 returns 18 in CODMEDICOS.
        /// </summary>
        public DataTable ObtenerCODMedicos()
        {

            DataTable dt = new DataTable("PV_FACTURAS_MEDICOS");

            String search = "";
            try
            {

                search = "SELECT ISNULL(MAX(ID_MEDICOS),0)+1 AS CODMEDICOS FROM dbo.PV_FACTURAS_MEDICOS WITH (NOLOCK) ";

                base.ComandoSelect = base.CrearComando(search, CommandType.Text);
                base.Recuperar(dt);
                return dt;
            }
            catch (Exception e)
            {
                throw new Exception(e.Message);
                return dt;
            }
        }
        /// <summary>
        /// TOP 0 yields an empty table that still carries the PV_FACTURAS_MEDICOS columns.
        /// </summary>
        public DataTable ObtenerEstrMedicos()
        {

            DataTable dt = new DataTable("PV_FACTURAS_MEDICOS");

            String search = "";
            try
            {

                search = "SELECT TOP 0 * FROM dbo.PV_FACTURAS_MEDICOS WITH (NOLOCK) ";

                base.ComandoSelect = base.CrearComando(search, CommandType.Text);
                base.Recuperar(dt);
                return dt;
            }
            catch (Exception e)
            {
                throw new Exception(e.Message);
                return dt;
            }
        }


        /// <summary>
        /// Finds the active authorized sequence for company, branch, office, station number and
        /// document type whose system date window covers the day of Fecha. The window bounds and
        /// Fecha are all reduced to yyyy/mm/dd text, so time of day is ignored and both bounds are
        /// inclusive.
        /// </summary>
        public DataTable ObtenerSecuencialFarm(string Compania, string Sucursal, string Oficina, string estacionId, string Fecha, string TipoDoc)
        {

            DataTable dt = new DataTable("Secuencia");
            String search = "";
            try
            {

                search = "SELECT * FROM dbo.Secuencia WITH (NOLOCK)  WHERE Compania='" + Escapar(Compania) + "' AND Sucursal='" + Escapar(Sucursal) + "' AND Oficina='" + Escapar(Oficina) + "' AND NumeroSerieOficina='" + Escapar(estacionId) + "' AND  tipo_doc='" + Escapar(TipoDoc) + "' AND CONVERT(varchar,CONVERT(DATETIME, FechaFinSistema),111)>=CONVERT(varchar,CONVERT(DATETIME,'" + Escapar(Fecha) + "'),111) AND  CONVERT(varchar,CONVERT(DATETIME, FechaInicioSistema),111)<=CONVERT(varchar,CONVERT(DATETIME,'" + Escapar(Fecha) + "'),111) AND ESTADO_AUTORIZACION='Activa'";

                base.ComandoSelect = base.CrearComando(search, CommandType.Text);
                base.Recuperar(dt);
                return dt;
            }
            catch (Exception e)
            {
                throw new Exception(e.Message);
                return dt;
            }
        }


        public DataTable ObtenerFacturasPsicotropicos(string FechaDesde, string fechaHasta, string estacionId, string tipoMedico, String usuario)
        {

            DataTable dt = new DataTable("PV_FACTURAS_MEDICOS");
            String search = "";
            try
            {
                // Four query variants come from two switches: a non-empty usuario adds
                // USUARIOCREACION, and a tipoMedico of MED. FRECUENTE adds TIPO_FACTURA='CANJE'.
                // seriefactura drops the first four characters of serie_factura.
                if (!usuario.Equals(""))
                {
                    if (!tipoMedico.Equals("MED. FRECUENTE"))
                    {
                        search = "SELECT *,substring(serie_factura,5,len(serie_factura)) as seriefactura FROM dbo.PV_FACTURAS_MEDICOS WITH (NOLOCK) WHERE  " +
                          "CONVERT(varchar,CONVERT(DATETIME, FECHAFACTURA),111)+' '+" +
                          "CONVERT(varchar,CONVERT(DATETIME,FECHAFACTURA),108)>='" + Escapar(FechaDesde) + "' AND  " +
                          "CONVERT(varchar,CONVERT(DATETIME, FECHAFACTURA),111)+' '+" +
                          "CONVERT(varchar,CONVERT(DATETIME,FECHAFACTURA),108)<= '" + Escapar(fechaHasta) + "'  AND  " +
                          "TIPOMEDICO='" + Escapar(tipoMedico) + "' AND USUARIOCREACION='" + Escapar(usuario) + "'";
                    }
                    else
                    {
                        search = "SELECT *,substring(serie_factura,5,len(serie_factura)) as seriefactura FROM dbo.PV_FACTURAS_MEDICOS WITH (NOLOCK) WHERE  CONVERT(varchar,CONVERT(DATETIME, FECHAFACTURA),111)+' '+" +
                        "CONVERT(varchar,CONVERT(DATETIME,FECHAFACTURA),108)>='" + Escapar(FechaDesde) + "' AND  " +
                        "CONVERT(varchar,CONVERT(DATETIME, FECHAFACTURA),111)+' '+" +
                        "CONVERT(varchar,CONVERT(DATETIME,FECHAFACTURA),108)<= '" + Escapar(fechaHasta) + "'  AND  " +
                        "TIPOMEDICO='" + Escapar(tipoMedico) + "' AND TIPO_FACTURA='CANJE' AND USUARIOCREACION='" + Escapar(usuario) + "'";
                    }
                }
                else
                {
                    if (!tipoMedico.Equals("MED. FRECUENTE"))
                    {
                        search = "SELECT *,substring(serie_factura,5,len(serie_factura)) as seriefactura FROM dbo.PV_FACTURAS_MEDICOS WITH (NOLOCK) WHERE  " +
                          "CONVERT(varchar,CONVERT(DATETIME, FECHAFACTURA),111)+' '+" +
                          "CONVERT(varchar,CONVERT(DATETIME,FECHAFACTURA),108)>='" + Escapar(FechaDesde) + "' AND  " +
                          "CONVERT(varchar,CONVERT(DATETIME, FECHAFACTURA),111)+' '+" +
                          "CONVERT(varchar,CONVERT(DATETIME,FECHAFACTURA),108)<= '" + Escapar(fechaHasta) + "'  AND  " +
                          "TIPOMEDICO='" + Escapar(tipoMedico) + "'";
                    }
                    else
                    {
                        search = "SELECT *,substring(serie_factura,5,len(serie_factura)) as seriefactura FROM dbo.PV_FACTURAS_MEDICOS WITH (NOLOCK) WHERE  CONVERT(varchar,CONVERT(DATETIME, FECHAFACTURA),111)+' '+" +
                        "CONVERT(varchar,CONVERT(DATETIME,FECHAFACTURA),108)>='" + Escapar(FechaDesde) + "' AND  " +
                        "CONVERT(varchar,CONVERT(DATETIME, FECHAFACTURA),111)+' '+" +
                        "CONVERT(varchar,CONVERT(DATETIME,FECHAFACTURA),108)<= '" + Escapar(fechaHasta) + "'  AND  " +
                        "TIPOMEDICO='" + Escapar(tipoMedico) + "' AND TIPO_FACTURA='CANJE'";
                    }

                }

                base.ComandoSelect = base.CrearComando(search, CommandType.Text);
                base.Recuperar(dt);
                return dt;
            }
            catch (Exception e)
            {
                throw new Exception(e.Message);
                return dt;
            }
        }

        public DataTable ObtenerFacturasPromociones(string FechaDesde, string fechaHasta, string estacionId, String usuario)
        {

            DataTable dt = new DataTable("Secuencia");
            String search = "";
            try
            {
                if (!usuario.Equals(""))
                {
                    // The inner query joins promotion invoices to their promotion, keeping only
                    // promotions with REIMPRESION above 0, and to a users table in another
                    // database to build NombreUsuario from first name, a space and last name; a
                    // user missing there removes the row. The outer query applies the time range
                    // and, when usuario is not empty, USUARIOFACTURA. NOMBREP gets an explicit
                    // collation, and constant '' or 0 columns keep the shape fixed.
                    search = "SELECT     SERIE_FACTURA, USUARIOFACTURA, NombreUsuario, numero_idcliente, '' AS numero_idcliente1, valor_fp, " +
                      " TOTAL_FACTURA AS valor_factura, VALOR_DESCUENTO, NOMBREP COLLATE SQL_Latin1_General_CP1_CI_AS AS NOMBRE_PROMOCION, " +
                      " PUNTOFACTURACION, FECHAFACTURA, forma_pago, tarjeta,substring(serie_factura,5,len(serie_factura)) as seriefactura " +
                      "  FROM           (	SELECT     pf.SERIE_FACTURA, pf.USUARIOFACTURA, usu.Nombre + ' ' + usu.Apellido AS NombreUsuario, '' AS numero_idcliente,  " +
                      "      0 AS valor_fp, pf.TOTAL_FACTURA, pf.val_descuento AS VALOR_DESCUENTO, p.NOMBRE_PROMOCION AS NOMBREP, pf.PUNTOFACTURACION,  " +
                      "      pf.FECHAFACTURA, '' AS forma_pago, '' AS tarjeta     FROM dbo.PV_PROMOCIONES_FACTURAS AS pf WITH (NOLOCK)     INNER JOIN dbo.PV_PROMOCIONES AS p WITH (NOLOCK) ON pf.IDPROMOCIONES = p.IDPROMOCIONES  " +
                      "      INNER JOIN EasySeguridad.dbo.Usuarios AS usu WITH (nolock) ON pf.USUARIOFACTURA = usu.NombreCorto     WHERE pf.SERIE_FACTURA IN      " +
                      "(SELECT SERIE_FACTURA FROM dbo.PV_PROMOCIONES_FACTURAS AS pf WITH (NOLOCK) GROUP BY SERIE_FACTURA)      " +
                      "AND p.REIMPRESION>0  ) AS F WHERE " +
                      "CONVERT(varchar,CONVERT(DATETIME, FECHAFACTURA),111)+' '+" +
                      "CONVERT(varchar,CONVERT(DATETIME,FECHAFACTURA),108)>='" + Escapar(FechaDesde) + "' AND  " +
                      "CONVERT(varchar,CONVERT(DATETIME, FECHAFACTURA),111)+' '+" +
                      "CONVERT(varchar,CONVERT(DATETIME,FECHAFACTURA),108)<= '" + Escapar(fechaHasta) + "'  AND  " +
                      "USUARIOFACTURA='" + Escapar(usuario) + "'";

                }
                else
                {
                    search = "SELECT     SERIE_FACTURA, USUARIOFACTURA, NombreUsuario, numero_idcliente, '' AS numero_idcliente1, valor_fp, " +
                      " TOTAL_FACTURA AS valor_factura, VALOR_DESCUENTO, NOMBREP COLLATE SQL_Latin1_General_CP1_CI_AS AS NOMBRE_PROMOCION, " +
                      " PUNTOFACTURACION, FECHAFACTURA, forma_pago, tarjeta ,substring(serie_factura,5,len(serie_factura)) as seriefactura " +
                      " FROM           (	SELECT     pf.SERIE_FACTURA, pf.USUARIOFACTURA, usu.Nombre + ' ' + usu.Apellido AS NombreUsuario, '' AS numero_idcliente,  " +
                      "      0 AS valor_fp, pf.TOTAL_FACTURA, pf.val_descuento AS VALOR_DESCUENTO, p.NOMBRE_PROMOCION AS NOMBREP, pf.PUNTOFACTURACION,  " +
                      "      pf.FECHAFACTURA, '' AS forma_pago, '' AS tarjeta     FROM dbo.PV_PROMOCIONES_FACTURAS AS pf WITH (NOLOCK)     INNER JOIN dbo.PV_PROMOCIONES AS p WITH (NOLOCK) ON pf.IDPROMOCIONES = p.IDPROMOCIONES  " +
                      "      INNER JOIN EasySeguridad.dbo.Usuarios AS usu WITH (nolock) ON pf.USUARIOFACTURA = usu.NombreCorto     WHERE pf.SERIE_FACTURA IN      " +
                      "(SELECT SERIE_FACTURA FROM dbo.PV_PROMOCIONES_FACTURAS AS pf WITH (NOLOCK) GROUP BY SERIE_FACTURA)      " +
                      "AND p.REIMPRESION>0  ) AS F WHERE " +
                      "CONVERT(varchar,CONVERT(DATETIME, FECHAFACTURA),111)+' '+" +
                      "CONVERT(varchar,CONVERT(DATETIME,FECHAFACTURA),108)>='" + Escapar(FechaDesde) + "' AND  " +
                      "CONVERT(varchar,CONVERT(DATETIME, FECHAFACTURA),111)+' '+" +
                      "CONVERT(varchar,CONVERT(DATETIME,FECHAFACTURA),108)<= '" + Escapar(fechaHasta) + "' ";
                }
                base.ComandoSelect = base.CrearComando(search, CommandType.Text);
                base.Recuperar(dt);
                return dt;
            }
            catch (Exception e)
            {
                throw new Exception(e.Message);
                return dt;
            }
        }
        #endregion

        #region 16-08-2012 venta sin convenio
        //ObtenerFPagoSinConvenios
        public DataTable ObtenerFPagoSinConvenios(String where)
        {
            DataTable dt = new DataTable("tbl_formapago");
            try
            {
                // Returns payment forms with their cards, left-joined so a form without cards
                // keeps one row with null card columns, while a form with three cards gives three
                // rows. where is appended verbatim and can use the fp and t aliases.
                string search = "select fp.descripcion,fp.Estado as estadofp,fp.forma_pago as idformapago ,fp.abreviatura,vistaFacturacion," +
                        " t.nombre,t.porcentaje_comision , t.codigo_alterno,t.plazo_vencimiento, t.tarjeta as idtarjeta , tipo_idemisor, numero_idemisor " +
                        " from tbl_formapago fp (nolock)  " +
                        " left outer join tbl_tarjetas t (nolock) on " +
                        " fp.forma_pago = t.forma_pago ";
                if (!where.Equals(""))
                    search += "where " + where;

                base.ComandoSelect = base.CrearComando(search, CommandType.Text);
                base.Recuperar(dt);

                return dt;
            }
            catch (Exception e)
            {
                throw new Exception(e.Message);
                return dt;
            }

        }
        #endregion

        #region 04-09-2012 SALDOS RECETA
        /// <summary>
        /// Returns PV_CABECERA_SALDOS rows, narrowed by a raw where clause when one is given; an
        /// empty clause returns the whole table.
        /// </summary>
        public DataTable ObtenerCabReceta(String where)
        {

            DataTable dt = new DataTable("PV_CABECERA_SALDOS");
            String search = "";
            try
            {

                search = "SELECT * FROM dbo.PV_CABECERA_SALDOS WITH (NOLOCK) ";
                if (!where.Equals(""))
                    search = search + "where " + where;
                base.ComandoSelect = base.CrearComando(search, CommandType.Text);
                base.Recuperar(dt);
                return dt;
            }
            catch (Exception e)
            {
                throw new Exception(e.Message);
                return dt;
            }
        }

        /// <summary>
        /// Detail counterpart of ObtenerCabReceta: reads PV_SALDOS_RECETA with the same optional
        /// raw where clause.
        /// </summary>
        public DataTable ObtenerDetReceta(String where)
        {

            DataTable dt = new DataTable("PV_SALDOS_RECETA");
            String search = "";
            try
            {

                search = "SELECT * FROM PV_SALDOS_RECETA WITH (NOLOCK) ";
                if (!where.Equals(""))
                    search = search + "where " + where;
                base.ComandoSelect = base.CrearComando(search, CommandType.Text);
                base.Recuperar(dt);
                return dt;
            }
            catch (Exception e)
            {
                throw new Exception(e.Message);
                return dt;
            }
        }
        #endregion

        #region 24-11-2012 USUARIOS
        /// <summary>
        /// Computes the next ID_PLAN for DC-type discount headers in one branch and office. ISNULL
        /// makes the first plan 1, and a maximum of 8 returns 9 in NUM_DSCTO. Numbering is per
        /// branch and office, so two offices can hold the same value.
        /// </summary>
        public DataTable ObtenerMaxCabeceraDcto(string sucursal, string oficina)
        {

            DataTable dt = new DataTable("PV_SALDOS_RECETA");
            String search = "";
            try
            {

                search = "select ISNULL(MAX(ID_PLAN),0)+1 AS NUM_DSCTO from dbo.PLAN_DESCUENTOCAB with (nolock) " +
                    " where sucursal='" + Escapar(sucursal) + "' and oficina='" + Escapar(oficina) + "'and tipo='DC'";
                base.ComandoSelect = base.CrearComando(search, CommandType.Text);
                base.Recuperar(dt);
                return dt;
            }
            catch (Exception e)
            {
                throw new Exception(e.Message);
                return dt;
            }
        }
        #endregion

        #region 15-08-13 DESCUENTOS
        /// <summary>
        /// Saves a discount plan header, its details, and a third table whose name decides where it
        /// goes, then returns OK or the exception message. A third table named C_MOVIMIENTOS goes
        /// to a second data object built with fixed arguments and is written under the transaction
        /// that object returns; any other name goes through this object's own Grabar.
        /// </summary>
        public String guardarDescuentosCaja(DataSet dsDescuentoCaja)
        {

            IDbTransaction localTrans = base.CrearTransaccion();
            IDbTransaction localTransMov = null;
            try
            {
                DataTable dtPlanDescCab = dsDescuentoCaja.Tables[0].Copy();
                DataTable dtPlanDescDet = dsDescuentoCaja.Tables[1].Copy();
                DataTable dtTablaCambio = dsDescuentoCaja.Tables[2].Copy();

                // The AUX name is changed before saving so the rows reach Grabar under
                // CONVENIOS_COD_BARRA_OFICINAS; only the copy is renamed, not the caller's table.
                if (dtTablaCambio.TableName.Equals("CONVENIOS_COD_BARRA_OFICINASAUX"))
                    dtTablaCambio.TableName = "CONVENIOS_COD_BARRA_OFICINAS";

                if (dtPlanDescCab.Rows.Count > 0)
                    base.Grabar(dtPlanDescCab);

                if (dtPlanDescDet.Rows.Count > 0)
                    base.Grabar(dtPlanDescDet);

                // The movements branch needs rows and the exact C_MOVIMIENTOS name; an empty
                // movements table falls through both branches and writes nothing.
                if (dtTablaCambio.Rows.Count > 0 && dtTablaCambio.TableName.Equals("C_MOVIMIENTOS"))
                {
                    localTransMov=(new LD_AperturaCierreCaja("PUNTOVENTA","BDDEASYPAGOS")).grabarTransaccion(dtTablaCambio);
                }
                else if (dtTablaCambio.Rows.Count > 0)
                    base.Grabar(dtTablaCambio);

                // This object's transaction commits first and the movements transaction second;
                // the same name and row checks decide whether there is a second one to commit.
                localTrans.Commit();
                if (dtTablaCambio.Rows.Count > 0 && dtTablaCambio.TableName.Equals("C_MOVIMIENTOS"))
                    localTransMov.Commit();
                return "OK";
            }
            catch (Exception e)
            {
                // Each transaction that exists is rolled back; localTransMov stays null unless the
                // movements branch ran, and the message is returned rather than thrown.
                if (localTrans != null)
                    localTrans.Rollback();
                if (localTransMov != null)
                    localTransMov.Rollback();
                return e.Message;
            }

        }

        #endregion

        #region //10-09-2013 DESGLOSE ARTICULOS RECETA
        public DataTable ObtenerArticulosReceta(string cedula,string fechaInic, string fechaFin,string Articulo)
        {
            DataTable dt = new DataTable("PV_CABECERA_SALDOS");
            String search = "";
            try
            {

                 // Lists balance lines for clients and articles that match by substring: cedula
                 // and Articulo sit between % wildcards, so an empty value matches every non-null
                 // entry. BETWEEN on yyyy/mm/dd text includes both ends, and lines whose whole and
                 // fraction balances are both 0 are dropped.
                 search = "SELECT CS.SERIE_RECETA,SC.CODIGO,SC.DESCRIPCION,CS.FECHA_INGRESO,CS.NUMERO_IDCLIENTE " +
                                  " FROM dbo.PV_CABECERA_SALDOS AS CS WITH (NOLOCK)  " +
                                  "INNER JOIN PV_SALDOS_RECETA AS SC WITH (NOLOCK) " +
                                  "ON  CS.SERIE_RECETA = SC.SERIE_RECETA and " +
                                  "CS.NUMERO_IDCLIENTE=SC.NUMERO_IDCLIENTE WHERE " +
                                  "CS.NUMERO_IDCLIENTE like '%" + Escapar(cedula) + "%' " +
                                  "AND SC.DESCRIPCION LIKE '%" + Escapar(Articulo) + "%' " +
                                  "AND  CONVERT(VARCHAR,FECHA_INGRESO,111) " +
                                  "BETWEEN '" + Escapar(fechaInic) + "' AND '" + Escapar(fechaFin) + "' " +
                                  "AND (SC.ENTEROS_SALDOS<>0 OR sc.FRACCION_SALDOS<>0)";
                
                base.ComandoSelect = base.CrearComando(search, CommandType.Text);
                base.Recuperar(dt);
                return dt;
            }
            catch (Exception e)
            {
                throw new Exception(e.Message);
                return dt;
            }
        }
        #endregion

        #region 25-09-2013 SERVICIO A DOMICILIO

        public DataTable ObtenerVentasDiariasSinSD(string fechaInic, string fechaFin, string sucursal, string oficina, string usuario)
        {
            DataTable dt = new DataTable("PV_DETALLES_APERTURA_CAJA");
            // Uses the same invoice and payment listing as ObtenerVentasDiarias, minus every
            // invoice whose serie appears in SD_PedidoFactura with a pfa_fecha_factura inside the
            // same range; ObtenerVentasDiariasSD returns the matching invoices instead.
            String search = "";
            try
            {
                //Obtener Facturas que no fueron pedidos a domicilio
                search = " SELECT * FROM dbo.tbl_maestrofact AS MF WITH (nolock) LEFT JOIN dbo.tbl_desglosecanc AS DC WITH (NOLOCK) ON  MF.Serie_Factura = DC.Serie_Factura AND MF.Oficina = DC.Oficina AND MF.Sucursal = DC.Sucursal  where  CONVERT(varchar,CONVERT(DATETIME, MF.fechaHora_Factura),111)+' '+CONVERT(varchar,CONVERT(DATETIME,MF.fechaHora_Factura),108) >= '" + Escapar(fechaInic) + "' AND  CONVERT(varchar,CONVERT(DATETIME, MF.fechaHora_Factura),111)+' '+CONVERT(varchar,CONVERT(DATETIME,MF.fechaHora_Factura),108) <= '" + Escapar(fechaFin) + "'  AND mf.Serie_Factura NOT IN(SELECT pfa_serie_factura FROM SD_PedidoFactura WHERE  CONVERT(varchar,CONVERT(DATETIME, pfa_fecha_factura),111)+' '+CONVERT(varchar,CONVERT(DATETIME,pfa_fecha_factura),108) >= '" + Escapar(fechaInic) + "' AND  CONVERT(varchar,CONVERT(DATETIME, pfa_fecha_factura),111)+' '+CONVERT(varchar,CONVERT(DATETIME,pfa_fecha_factura),108) <= '" + Escapar(fechaFin) + "' ) AND MF.Sucursal='" + Escapar(sucursal) + "' AND MF.Oficina='" + Escapar(oficina) + "'  AND UserId='" + Escapar(usuario) + "'";

                base.ComandoSelect = base.CrearComando(search, CommandType.Text);
                base.Recuperar(dt);
                return dt;
            }
            catch (Exception e)
            {
                throw new Exception(e.Message);
                return dt;
            }
        }


        public DataTable ObtenerVentasDiariasSD(string fechaInic, string fechaFin, string sucursal, string oficina, string usuario)
        {
            DataTable dt = new DataTable("PV_DETALLES_APERTURA_CAJA");
            String search = "";
            try
            {
                // DISTINCT over mf.* collapses the repetition the LEFT JOIN creates: an invoice
                // with two payment lines yields two joined rows but one result row, and valor is
                // its totalFactura rather than any payment amount.
                search = " SELECT distinct mf.*,mf.totalFactura as valor,substring(mf.serie_factura,5,len(mf.serie_factura)) as seriefactura FROM dbo.tbl_maestrofact AS MF WITH (nolock) LEFT JOIN dbo.tbl_desglosecanc AS DC WITH (NOLOCK)" +
                   " ON  MF.Serie_Factura = DC.Serie_Factura AND MF.Oficina = DC.Oficina" +
                   " AND MF.Sucursal = DC.Sucursal  where " +
                   " CONVERT(varchar,CONVERT(DATETIME, MF.fechaHora_Factura),111)+' '+" +
                   "CONVERT(varchar,CONVERT(DATETIME,MF.fechaHora_Factura),108) >= '" + Escapar(fechaInic) + "' " +
                   "AND  " +
                   "CONVERT(varchar,CONVERT(DATETIME, MF.fechaHora_Factura),111)+' '+" +
                   "CONVERT(varchar,CONVERT(DATETIME,MF.fechaHora_Factura),108) <= '" + Escapar(fechaFin) + "'  AND " +
                   "mf.Serie_Factura IN(SELECT pfa_serie_factura FROM SD_PedidoFactura WHERE  " +
                   "CONVERT(varchar,CONVERT(DATETIME, pfa_fecha_factura),111)+' '" +
                   "+CONVERT(varchar,CONVERT(DATETIME,pfa_fecha_factura),108) >= '" + Escapar(fechaInic) + "' AND  " +
                   "CONVERT(varchar,CONVERT(DATETIME, pfa_fecha_factura),111)" +
                   "+' '+CONVERT(varchar,CONVERT(DATETIME,pfa_fecha_factura),108) <= '" + Escapar(fechaFin) + "' ) " +
                   "AND MF.Sucursal='" + Escapar(sucursal) + "' " +
                   "AND MF.Oficina='" + Escapar(oficina) + "'  AND UserId='" + Escapar(usuario) + "'";
                base.ComandoSelect = base.CrearComando(search, CommandType.Text);
                base.Recuperar(dt);
                return dt;
            }
            catch (Exception e)
            {
                throw new Exception(e.Message);
                return dt;
            }
        }
        #endregion
          
        #region 20-11-2013 SRI
        /// <summary>
        /// Looks up tcf_codigo_sri for an internal document code; an unknown code returns an empty
        /// table.
        /// </summary>
        public DataTable ObtenerCodigoDocumento(string abreviatura)
        {
            DataTable dt = new DataTable("PV_CABECERA_SALDOS");
            String search = "";
            try
            {
                search = "select tcf_codigo_sri from PV_PAR_TiposComprobanteFactElectronica with(nolock) where tcf_codigo_interno='" + Escapar(abreviatura) + "'";
                base.ComandoSelect = base.CrearComando(search, CommandType.Text);
                base.Recuperar(dt);
                return dt;
            }
            catch (Exception e)
            {
                throw new Exception(e.Message);
                return dt;
            }
        }
        /// <summary>
        /// Reads the portal rows for a branch whose pfe_estado is 'A'; several active rows are all
        /// returned.
        /// </summary>
        public DataTable ObtenerDireccionPortalFactElectronica(string sucursal)
        {
            DataTable dt = new DataTable("PV_PAR_PortalesFacturacionElectronica");
            String search = "";
            try
            {
                search = " select * from PV_PAR_PortalesFacturacionElectronica with(nolock) where pfe_sucursal='" + Escapar(sucursal) + "' and pfe_estado='A' ";
                base.ComandoSelect = base.CrearComando(search, CommandType.Text);
                base.Recuperar(dt);
                return dt;
            }
            catch (Exception e)
            {
                throw new Exception(e.Message);
                return dt;
            }
        }
        #endregion


        //05/02/2014 CREACION CLIENTES CONVENIOS  
        public DataTable ObtenerCreacionClientesCab(string Where, string TOP)
        {
            string search;
            // TOP is placed directly before the asterisk, so it must be empty or end with a space,
            // such as 'top 10 '. Where is appended verbatim. There is no try, so errors reach the
            // caller.
            search = "select "+TOP+"* from PV_PAR_CreacionClientes_Cab (nolock) ";
            if (!Where.Equals(""))
                search += " where " + Where;
           DataTable dt = new DataTable("PV_PAR_CreacionClientes_Cab");
            base.ComandoSelect = base.CrearComando(search, CommandType.Text);
            base.Recuperar(dt);
            return dt;
        }

        /// <summary>
        /// Detail counterpart of ObtenerCreacionClientesCab, with the same raw Where handling but
        /// no row limit.
        /// </summary>
        public DataTable ObtenerCreacionClientesDet(string Where)
        {
            string search;
            search = "select * from PV_PAR_CreacionClientes_Det (nolock) ";
            if (!Where.Equals(""))
                search += " where " + Where;
            DataTable dt = new DataTable("PV_PAR_CreacionClientes_Det");
            base.ComandoSelect = base.CrearComando(search, CommandType.Text);
            base.Recuperar(dt);
            return dt;
        }


        //09/02/2014 RETENCION EN LA FUENTE NEGROS
        public DataTable ObtenerDatosRetencion(string where,string top)
        {

            DataTable dt = new DataTable("PV_DatosRetencion");
            String search = "";
            try
            {
                // top and where follow the same rules as in ObtenerCreacionClientesCab: top must
                // be empty or end with a space, and where is appended verbatim.
                search = "select "+top+"* from PV_DatosRetencion (nolock) ";
                if (!where.Equals(""))
                    search = search + " where " + where;
                base.ComandoSelect = base.CrearComando(search, CommandType.Text);
                base.Recuperar(dt);
                return dt;
            }

            catch (Exception e)
            {
                throw new Exception(e.Message);
                return dt;
            }
        }
        /// <summary>
        /// Applies the same top and where handling to GE_PAR_ComprobantesRetencion; failures are
        /// rethrown as a plain Exception.
        /// </summary>
        public DataTable Obtener_PARComprobantesRetencion(string where, string top)
        {

            DataTable dt = new DataTable("GE_PAR_ComprobantesRetencion");
            String search = "";
            try
            {
                search = "select " + top + "* from GE_PAR_ComprobantesRetencion (nolock) ";
                if (!where.Equals(""))
                    search = search + " where " + where;
                base.ComandoSelect = base.CrearComando(search, CommandType.Text);
                base.Recuperar(dt);
                return dt;
            }

            catch (Exception e)
            {
                throw new Exception(e.Message);
                return dt;
            }
        }



        #region 20-04-2015 Medicamentos psicotropicos

        public string AcualizarGrupoCliente(String op_select, DataTable dtGrupCli_Cab, DataTable dtGrupCli_Det)
        {
            // Saves a client-group header and then changes its members inside one transaction,
            // logging op_select and any error to the Application event log under the PUNTOVENTA
            // source. The source is registered before the transaction and outside the try, so a
            // failure there, such as lacking the rights to create a source, throws to the caller
            // instead of returning a message.
            System.Diagnostics.EventLog log = new System.Diagnostics.EventLog();
            if (!System.Diagnostics.EventLog.SourceExists("PUNTOVENTA"))
            {
                System.Diagnostics.EventLog.CreateEventSource("PUNTOVENTA", "Application");
            }
            log.Source = "PUNTOVENTA";
            IDbTransaction localTrans = base.CrearTransaccion();
            try
            {
                // The header is saved first, and its row 0 supplies gcl_codigo for the group-wide
                // deletes below. An empty header table throws here and ends in the catch with the
                // message returned. codigoGrupo is placed unquoted, so the value must be numeric
                // text.
                base.Grabar(dtGrupCli_Cab);
                DataRow row = dtGrupCli_Cab.Rows[0];
                string codigoGrupo = row["gcl_codigo"].ToString();
                string sql = "";

                log.WriteEntry(op_select, System.Diagnostics.EventLogEntryType.Warning);
                // Group type A edits member rows according to op_select, type C replaces the
                // agreement rows of the group, and any other type saves the header only and still
                // commits.
                if (dtGrupCli_Cab.Rows[0]["gcl_tipo_grupo"].ToString().Equals("A"))
                {
                    switch (op_select)
                    {
                        // reemplazar deletes every member of the group and then saves the detail
                        // table, so the members end up exactly as in dtGrupCli_Det; incluir only
                        // adds them; an unrecognized op_select changes no members, but the header
                        // save still commits.
                        case "reemplazar":
                            sql = "DELETE FROM [EasyGestionEmpresarial].[par].[tbl_par_GrupoClientes_det] WHERE [gcl_codigo]=" + codigoGrupo;
                            this.ComandoUpdate = base.CrearComando(sql, CommandType.Text);
                            base.EjecutarNoQuery(this.ComandoUpdate);
                            base.Grabar(dtGrupCli_Det);
                            break;
                        case "incluir":
                            base.Grabar(dtGrupCli_Det);
                            break;
                        // excluir deletes one member per detail row, using that row's own
                        // gcl_codigo and gcl_id_cliente rather than the header's code; in this
                        // case the detail table is read for keys only and never passed to Grabar.
                        case "excluir":
                            foreach (DataRow rowDet in dtGrupCli_Det.Rows)
                            {
                                sql = "DELETE FROM [EasyGestionEmpresarial].[par].[tbl_par_GrupoClientes_det] WHERE [gcl_codigo]=" + rowDet["gcl_codigo"].ToString() + " AND [gcl_id_cliente]='" + Escapar(rowDet["gcl_id_cliente"].ToString()) + "' ";
                                this.ComandoUpdate = base.CrearComando(sql, CommandType.Text);
                                base.EjecutarNoQuery(this.ComandoUpdate);
                            }
                            break;
                    }
                }
                else if (dtGrupCli_Cab.Rows[0]["gcl_tipo_grupo"].ToString().Equals("C"))
                {
                    // Type C always replaces: every agreement row of the group is deleted and the
                    // detail table is saved in its place.
                    sql = "DELETE FROM [EasyGestionEmpresarial].[par].[tbl_par_GrupoClientesConvenio] WHERE [gcl_codigo]=" + codigoGrupo;
                    this.ComandoUpdate = base.CrearComando(sql, CommandType.Text);
                    base.EjecutarNoQuery(this.ComandoUpdate);
                    base.Grabar(dtGrupCli_Det);
                }
                localTrans.Commit();
                return "OK";
            }
            catch (Exception e)
            {
                if (localTrans != null)
                    localTrans.Rollback();
                log.WriteEntry(e.Message, System.Diagnostics.EventLogEntryType.Warning);
                return e.Message;
            }
        }

        /// <summary>
        /// Saves a header table and then its detail table in one transaction, header first, and
        /// returns OK or, after a rollback, the exception message. The message is also logged as a
        /// warning under the PUNTOVENTA source, which is registered first, outside the try.
        /// </summary>
        public string Guardar_Articulos_ARCSA(DataTable dt_Cab, DataTable dt_Det)
        {
            System.Diagnostics.EventLog log = new System.Diagnostics.EventLog();
            if (!System.Diagnostics.EventLog.SourceExists("PUNTOVENTA"))
            {
                System.Diagnostics.EventLog.CreateEventSource("PUNTOVENTA", "Application");
            }
            log.Source = "PUNTOVENTA";
            IDbTransaction localTrans = base.CrearTransaccion();
            try
            {
                base.Grabar(dt_Cab);
                base.Grabar(dt_Det);
             
                localTrans.Commit();
                return "OK";
            }
            catch (Exception e)
            {
                if (localTrans != null)
                    localTrans.Rollback();
                log.WriteEntry(e.Message, System.Diagnostics.EventLogEntryType.Warning);
                return e.Message;
            }
        }
        #endregion

    }
}
