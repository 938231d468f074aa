/*
 * Reads the stored data used to reprint an invoice: header, detail lines, payment forms, discounts
 * and frequent-medication rows, each looked up by invoice series, or for headers by a date range.
 * Every method runs the same query twice, first against the base table and then against the table
 * of the same name with the suffix _1. It merges the second result into the first, so the caller
 * gets one table. Each read replaces the inherited ComandoSelect before calling Recuperar, so the
 * command must be assigned before every Recuperar call. Failures are rethrown as a new Exception
 * with the same message and the original as InnerException.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using EasySoft.LogicaDatos;
using EasySoft.Util;

namespace LogicaDatos_PV
{
    public class LD_ReimprimirFacturas : ADGenerico
    {
        public LD_ReimprimirFacturas(string App, string BDD) : base(App, BDD)
        {
        }
        
        #region Metodos para la reimpresion de facturas

        /// <summary>
        /// Doubles every single quote so the value can sit inside a quoted SQL literal, e.g. A'B
        /// becomes A''B; null is returned as null.
        /// </summary>
        private static string EscaparTexto(string valor)
        {
            return valor == null ? null : valor.Replace("'", "''");
        }

        /// <summary>
        /// Returns the frequent-medication rows for one invoice series, from PV_REIMPR_MEDFRECUENTE
        /// and PV_REIMPR_MEDFRECUENTE_1.
        /// </summary>
        public DataTable ObtenerEstrMedicacionFrecuente(string serieFactura)
        {            
            // tb receives the base-table rows and is the table returned; tbExtendida holds the _1
            // rows only until they are merged into tb.
            DataTable tb = new DataTable("PV_REIMPR_MEDFRECUENTE");
            DataTable tbExtendida = new DataTable("PV_REIMPR_MEDFRECUENTE");
            string query = "";

            try
            {
                query = "SELECT * FROM dbo.PV_REIMPR_MEDFRECUENTE WITH (NOLOCK) WHERE SERIE_FACTURA='" + EscaparTexto(serieFactura) + "'";
                ComandoSelect = CrearComando(query, CommandType.Text);
                Recuperar(tb);

                //Leer extendida
                query = "SELECT * FROM dbo.PV_REIMPR_MEDFRECUENTE_1 WITH (NOLOCK) WHERE SERIE_FACTURA='" + EscaparTexto(serieFactura) + "'";
                ComandoSelect = CrearComando(query, CommandType.Text);
                Recuperar(tbExtendida);


                // Merge adds the _1 rows to tb; if the filled tables carry no primary key, the
                // rows are appended, so a series found in both tables yields rows from each.
                tb.Merge(tbExtendida);
                return tb;
            }
            catch (Exception ex)
            {
                // The new exception keeps the same message and holds the caught exception as
                // InnerException.
                throw new Exception(ex.Message, ex);
                return tb;
            }
        }

        /// <summary>
        /// Returns the header rows for one invoice series, each joined with its master invoice row.
        /// </summary>
        public DataTable ObtenerEstrCabeceraFact(string serieFactura)
        {
            DataTable tb = new DataTable("PV_REIMPR_CABECERA");
            DataTable tbExtendida = new DataTable("PV_REIMPR_CABECERA");
            string query = "";

            try
            {
                // The inner join with TBL_MAESTROFACT and the estatus='A' filter mean a header is
                // returned only when its master row exists with that status; the _1 query repeats
                // this against TBL_MAESTROFACT_1.
                query = "SELECT * FROM PV_REIMPR_CABECERA AS RC WITH (NOLOCK)  INNER JOIN TBL_MAESTROFACT AS MF WITH (nolock)   ON RC.SERIE_FACTURA=MF.Serie_Factura  WHERE MF.estatus='A' AND RC.SERIE_FACTURA='" + EscaparTexto(serieFactura) + "'";
                ComandoSelect = CrearComando(query, CommandType.Text);
                Recuperar(tb);

                //Leer extendida
                query = "SELECT * FROM PV_REIMPR_CABECERA_1 AS RC WITH (NOLOCK)  INNER JOIN TBL_MAESTROFACT_1 AS MF WITH (nolock)   ON RC.SERIE_FACTURA=MF.Serie_Factura  WHERE MF.estatus='A' AND RC.SERIE_FACTURA='" + EscaparTexto(serieFactura) + "'";
                ComandoSelect = CrearComando(query, CommandType.Text);
                Recuperar(tbExtendida);

                tb.Merge(tbExtendida);
                return tb;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
                return tb;
            }
        }

        /// <summary>
        /// Returns header rows, joined with their master rows, whose invoice date falls between the
        /// two bounds, both ends inclusive.
        /// </summary>
        public DataTable ObtenerEstrPorFechas(string fechaDesde, string fechaHasta)
        {
            DataTable tb = new DataTable("PV_REIMPR_CABECERA");
            DataTable tbExtendida = new DataTable("PV_REIMPR_CABECERA");
            string query = "";

            try
            {
                // Each invoice date is rendered as text in styles 111 and 108, giving yyyy/mm/dd
                // hh:mi:ss, and compared as a string with fechaDesde and fechaHasta, so both
                // bounds must use that same layout for the text order to match date order; no
                // estatus filter applies here.
                query = "select * from PV_REIMPR_CABECERA AS RC with (nolock) INNER JOIN TBL_MAESTROFACT AS MF WITH (nolock) on  RC.SERIE_FACTURA=MF.Serie_Factura where  CONVERT(varchar,CONVERT(DATETIME, RC.fecha_Factura),111)+' '+CONVERT(varchar,CONVERT(DATETIME,RC.fecha_Factura),108) >= '" + EscaparTexto(fechaDesde) + "' AND   CONVERT(varchar,CONVERT(DATETIME, RC.fecha_Factura),111)+' '+CONVERT(varchar,CONVERT(DATETIME,RC.fecha_Factura),108) <= '" + EscaparTexto(fechaHasta) + "'";
                ComandoSelect = CrearComando(query, CommandType.Text);
                Recuperar(tb);


                //Leer extendida
                query = "select * from PV_REIMPR_CABECERA_1 AS RC with (nolock) INNER JOIN TBL_MAESTROFACT_1 AS MF WITH (nolock) on  RC.SERIE_FACTURA=MF.Serie_Factura where  CONVERT(varchar,CONVERT(DATETIME, RC.fecha_Factura),111)+' '+CONVERT(varchar,CONVERT(DATETIME,RC.fecha_Factura),108) >= '" + EscaparTexto(fechaDesde) + "' AND   CONVERT(varchar,CONVERT(DATETIME, RC.fecha_Factura),111)+' '+CONVERT(varchar,CONVERT(DATETIME,RC.fecha_Factura),108) <= '" + EscaparTexto(fechaHasta) + "'";
                ComandoSelect = CrearComando(query, CommandType.Text);
                Recuperar(tbExtendida);


                tb.Merge(tbExtendida);
                return tb;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
                return tb;
            }
        }

        /// <summary>
        /// Returns the detail lines for one invoice series from PV_REIMPR_DETALLES and
        /// PV_REIMPR_DETALLES_1.
        /// </summary>
        public DataTable ObtenerEstrDetallesFact(string serieFactura )
        {
            DataTable tb = new DataTable("PV_REIMPR_DETALLES");
            DataTable tbExtendida = new DataTable("PV_REIMPR_DETALLES");
            string query = "";

            try
            {
                query = "SELECT * FROM dbo.PV_REIMPR_DETALLES WITH (NOLOCK) WHERE SERIE_FACTURA='" + EscaparTexto(serieFactura) + "'";
                ComandoSelect = CrearComando(query, CommandType.Text);
                Recuperar(tb);


                //Leer tabla extendida
                query = "SELECT * FROM dbo.PV_REIMPR_DETALLES_1 WITH (NOLOCK) WHERE SERIE_FACTURA='" + EscaparTexto(serieFactura) + "'";
                ComandoSelect = CrearComando(query, CommandType.Text);
                Recuperar(tbExtendida);


                tb.Merge(tbExtendida);
                return tb;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
                return tb;
            }
        }

        /// <summary>
        /// Returns the payment-form rows for one invoice series from PV_REIMPR_FORMAPAGO and
        /// PV_REIMPR_FORMAPAGO_1.
        /// </summary>
        public DataTable ObtenerEstrFormaPago(string serieFactura)
        {
            DataTable tb = new DataTable("PV_REIMPR_FORMAPAGO");
            DataTable tbExtendida = new DataTable("PV_REIMPR_FORMAPAGO");
            string query = "";

            try
            {
                query = "SELECT * FROM dbo.PV_REIMPR_FORMAPAGO WITH (NOLOCK) WHERE SERIE_FACTURA='" + EscaparTexto(serieFactura) + "'";
                ComandoSelect = CrearComando(query, CommandType.Text);
                Recuperar(tb);


                //Leer tabla extendida
                query = "SELECT * FROM dbo.PV_REIMPR_FORMAPAGO_1 WITH (NOLOCK) WHERE SERIE_FACTURA='" + EscaparTexto(serieFactura) + "'";
                ComandoSelect = CrearComando(query, CommandType.Text);
                Recuperar(tbExtendida);


                tb.Merge(tbExtendida);
                return tb;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
                return tb;
            }
        }

        /// <summary>
        /// Returns the discount rows for one invoice series from PV_REIMPR_DSCTOS and
        /// PV_REIMPR_DSCTOS_1.
        /// </summary>
        public DataTable ObtenerEstrDescuentos(string serieFactura)
        {
            DataTable tb = new DataTable("PV_REIMPR_FORMAPAGO");
            DataTable tbExtendida = new DataTable("PV_REIMPR_FORMAPAGO");
            string query = "";

            try
            {
                query = "SELECT * FROM dbo.PV_REIMPR_DSCTOS WITH (NOLOCK) WHERE SERIE_FACTURA='" + EscaparTexto(serieFactura) + "'";
                ComandoSelect = CrearComando(query, CommandType.Text);
                Recuperar(tb);


                //Leer tabla extendida
                query = "SELECT * FROM dbo.PV_REIMPR_DSCTOS_1 WITH (NOLOCK) WHERE SERIE_FACTURA='" + EscaparTexto(serieFactura) + "'";
                ComandoSelect = CrearComando(query, CommandType.Text);
                Recuperar(tbExtendida);


                tb.Merge(tbExtendida);
                return tb;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
                return tb;
            }
        }

        #endregion
    }
}
