/*
 * Reads the PV_CAB_DEVFARMACIAS and PV_DET_DEVFARMACIAS records: the next id, one id's header and
 * detail rows, header searches by several filters, discountable detail lines with article, class
 * and line descriptions, and an invoice's CONVENIO_FACTURAS rows. Each method builds SQL text with
 * quote-doubled values, assigns the inherited ComandoSelect and calls Recuperar on a table already
 * named after its source. Any failure is thrown again as a new Exception with the same message and
 * the original as inner exception, so callers must catch it.
 */
using System;
using System.Data;
using EasySoft.LogicaDatos;

namespace LogicaDatos_PV
{
	public class LD_Devoluciones : ADGenerico
	{
        public LD_Devoluciones(string App, string BDD) :  base(App,BDD) 
        {
        }
        /// <summary>
        /// Doubles single quotes, so a'b becomes a''b; null stays null.
        /// </summary>
        private static string EscaparTexto(string valor)
        {
            return valor == null ? null : valor.Replace("'", "''");
        }
        /// <summary>
        /// Returns a one-row table whose CODDEVOLUCION is the highest IDDEVOLUCIONES plus one, or 1
        /// when the table has no rows.
        /// </summary>
        public DataTable ObtenerCodDevolucion()
        {
            DataTable dt = new DataTable("PV_CAB_DEVFARMACIAS");
            try
            {

                string strSql = "";
                strSql = "SELECT ISNULL(MAX(IDDEVOLUCIONES),0)+1 AS CODDEVOLUCION FROM dbo.PV_CAB_DEVFARMACIAS WITH (NOLOCK) ";

                ComandoSelect = CrearComando(strSql, CommandType.Text);
                Recuperar(dt);
                return dt;
            }
            catch (Exception en)
            {
                // The new exception keeps the message and carries the original as InnerException.
                throw new Exception(en.Message, en);
                return dt;
            }
        }
        public DataTable ObtenerCabDevolucion(string idDevolucion)
        {
            DataTable dt = new DataTable("PV_CAB_DEVFARMACIAS");
            try
            {

                string strSql = "";
                strSql = "SELECT * FROM dbo.PV_CAB_DEVFARMACIAS WITH (NOLOCK) WHERE IDDEVOLUCIONES='" + EscaparTexto(idDevolucion) + "'";

                ComandoSelect = CrearComando(strSql, CommandType.Text);
                Recuperar(dt);
                return dt;
            }
            catch (Exception en)
            {
                throw new Exception(en.Message, en);
                return dt;
            }
        }
        public DataTable ObtenerDetDevolucion(string idDevolucion)
        {
            DataTable dt = new DataTable("PV_DET_DEVFARMACIAS");
            try
            {

                string strSql = "";
                strSql = "SELECT * FROM dbo.PV_DET_DEVFARMACIAS WITH (NOLOCK) WHERE IDDEVOLUCIONES='" + EscaparTexto(idDevolucion) + "'";

                ComandoSelect = CrearComando(strSql, CommandType.Text);
                Recuperar(dt);
                return dt;
            }
            catch (Exception en)
            {
                throw new Exception(en.Message, en);
                return dt;
            }
        }
        public DataTable ObtenerDatosDevolucion(string tipo, string numDocumento, string fechaInic, string fechaFin, string causa, string TipoMov)
        {
            DataTable dt = new DataTable("PV_DET_DEVFARMACIAS");
            try
            {
                string strSql = "";
                strSql = "SELECT * FROM dbo.PV_CAB_DEVFARMACIAS WITH (NOLOCK) ";
                if (tipo.Equals("NUM_DOCUMENTO"))
                {strSql = strSql + "WHERE TIPO_MOVIMIENTO like '"+EscaparTexto(TipoMov.Trim())+"' AND IDDEVOLUCIONES='" + EscaparTexto(numDocumento.Trim()) + "'";}

                if (tipo.Equals("FECHA"))
                { strSql = strSql + " WHERE TIPO_MOVIMIENTO like '" + EscaparTexto(TipoMov.Trim()) + "' AND  CONVERT(varchar,CONVERT(DATETIME,FECHA_DEVOLUCION),111)  " +
                                    " BETWEEN  CONVERT(varchar,CONVERT(DATETIME,'" + EscaparTexto(fechaInic) + "'),111)  AND  CONVERT(varchar,CONVERT(DATETIME,'" + EscaparTexto(fechaFin) + "'),111)";
                }

                if (tipo.Equals("CAUSA"))
                { strSql = strSql + "WHERE TIPO_MOVIMIENTO like '"+EscaparTexto(TipoMov.Trim())+"' AND COD_CAUSA='" + EscaparTexto(causa.Trim()) + "'"; }
                if (tipo.Equals("TODOS"))
                { strSql = strSql + "WHERE TIPO_MOVIMIENTO like '"+EscaparTexto(TipoMov.Trim())+"'"; }

                ComandoSelect = CrearComando(strSql, CommandType.Text);
                Recuperar(dt);
                return dt;
            }
            catch (Exception excep)
            {
                throw new Exception(excep.Message, excep);
                return dt;
            }
        }

        /// <summary>
        /// Returns one id's detail lines with article, class and line descriptions, only where the
        /// header has DESCONTABLE 'S'; the header join requires equal IDDEVOLUCIONES, OFICINA,
        /// SUCURSAL, SECUENCIA and IDBODEGA.
        /// </summary>
        public DataTable ObtenerValorDescuento(string idDevolucion, int secuencia)
        {
            DataTable dt = new DataTable("PV_DET_DEVFARMACIAS");
            try
            {

                string strSql = "";
                strSql =  "select pa.*,ar.DESCRIPCION,cla.DESCRIPCION as NOMBRECLASE,lin.DESCRIPCION as NOMBRELINEA, pa.VALORDIFERENCIA,p.DESCONTABLE " 
                        + " from dbo.PV_DET_DEVFARMACIAS pa with(nolock)  "
                        + " inner join tbl_articulos ar (nolock)  "
                        + " on pa.CODIGO_PRODUCTO = ar.codigo  "
                        + " inner join tbl_clases cla with(nolock) "
                        + " on ar.clase = cla.clase  "
                        + " inner join tbl_lineas lin with(nolock)  "
                        + " on ar.linea = lin.linea and ar.clase = lin.clase  "
                        + " INNER JOIN dbo.PV_CAB_DEVFARMACIAS  p  WITH(nolock) "
                        + " ON pa.IDDEVOLUCIONES = p.IDDEVOLUCIONES AND pa.OFICINA = p.OFICINA AND pa.SUCURSAL = p.SUCURSAL AND pa.SECUENCIA = p.SECUENCIA AND pa.IDBODEGA = p.IDBODEGA ";
                
                strSql = strSql + " WHERE pa. IDDEVOLUCIONES ='" + EscaparTexto(idDevolucion.Trim()) + "' AND p.DESCONTABLE='S' ";

                ComandoSelect = CrearComando(strSql, CommandType.Text);
                Recuperar(dt);
                return dt;
            }
            catch (Exception en)
            {
                throw new Exception(en.Message, en);
                return dt;
            }
        }
        /// <summary>
        /// Returns the CONVENIO_FACTURAS rows for one invoice series.
        /// </summary>
        public DataTable ObtenerPorcentajeFactura(string serie_factura)
        {
            DataTable dt = new DataTable("CONVENIO_FACTURAS");
            try
            {

                string strSql = "";
                strSql = "SELECT * FROM dbo.CONVENIO_FACTURAS WITH(nolock) WHERE Serie_Factura='"+ EscaparTexto(serie_factura) +"'";

                ComandoSelect = CrearComando(strSql, CommandType.Text);
                Recuperar(dt);
                return dt;
            }
            catch (Exception en)
            {
                throw new Exception(en.Message, en);
                return dt;
            }
        }
    }
}
