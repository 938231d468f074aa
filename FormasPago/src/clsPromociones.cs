/*
 * Provides read-only queries for promotions and articles. Each public method builds a SQL text,
 * runs it through the FacturacionPV proxy created in the constructor, and returns the resulting
 * DataTable. Text values enter single-quoted literals through EscaparTexto, and comma-separated
 * code lists go through ListaCodigos. The TOP 0 queries return only a table's columns, giving
 * callers an empty table with the right schema.
 */
using System;
using System.Data;
namespace FormasPago
{
    public class clsPromociones
    {
        private string strUbicacionLogicaNegocios;
        private object objConexion;
        public LogicaNegociosPV.Proxy.FacturacionPV facturaPV;
        public clsPromociones(string UbicacionLogicaNegocios, object Conexion)
        {
            strUbicacionLogicaNegocios = UbicacionLogicaNegocios;
            objConexion = Conexion;
            facturaPV = new LogicaNegociosPV.Proxy.FacturacionPV(strUbicacionLogicaNegocios, objConexion);
        }

        /// <summary>
        /// Doubles each single quote so the value stays one SQL string literal: a'b becomes a''b.
        /// Null stays null, and concatenating null gives the empty literal ''.
        /// </summary>
        private static string EscaparTexto(string valor)
        {
            return valor == null ? null : valor.Replace("'", "''");
        }

        /// <summary>
        /// Turns "A1, 'B''2',C" into 'A1','B''2','C'. Each part is trimmed, one pair of outer
        /// quotes is removed and doubled quotes are undone, then the part is escaped and quoted
        /// again, so quoted and bare codes give the same result. Null is returned unchanged, and an
        /// empty string becomes a single ''.
        /// </summary>
        private static string ListaCodigos(string codigos)
        {
            if (codigos == null)
                return codigos;
            string[] partes = codigos.Split(',');
            for (int i = 0; i < partes.Length; i++)
            {
                string codigo = partes[i].Trim();
                if (codigo.Length >= 2 && codigo.StartsWith("'") && codigo.EndsWith("'"))
                    codigo = codigo.Substring(1, codigo.Length - 2).Replace("''", "'");
                partes[i] = "'" + EscaparTexto(codigo) + "'";
            }
            return string.Join(",", partes);
        }

        //metodo para la obtencion de los moviviemtos de las promocion o premios
        public DataTable ObtenerPROMOCIONES_MOVPREMIOS() 
        {
            DataTable ds = new DataTable();
            // TOP 0 returns no rows, only the column layout of PV_PROMOCIONES_MOVPREMIOS, and the
            // proxy's result replaces the empty table created above.
            string SQl = "SELECT TOP 0 * FROM PV_PROMOCIONES_MOVPREMIOS(NOLOCK)";
            ds = facturaPV.EjecutarConsulta(SQl);
            return ds;
        }

        public DataTable ObtenerPROMOCIONES_MOVPREMIOSTOP1(string codProductos, string tipoArticulo, string idCliente, string oficina, string sucursal) 
        {
            DataTable ds = new DataTable();
            string SQl;
            // Picks the latest ACTIVO movement by FECHAMOV for the given article, article type,
            // client, branch and office, so the result has at most one row.
            SQl = " SELECT TOP 1* FROM PV_PROMOCIONES_MOVPREMIOS AS PMOV WITH(NOLOCK)  WHERE  CODIGOARTICULO='" + EscaparTexto(codProductos) + "' " +
                    "AND TIPOARTICULO='" + EscaparTexto(tipoArticulo) + "'  AND ESTADO='ACTIVO' AND IDCLIENTE='" + EscaparTexto(idCliente) + "' AND sucursal='" + EscaparTexto(sucursal) + "'AND OFICINA='" + EscaparTexto(oficina) + "'ORDER BY FECHAMOV DESC";            
            ds = facturaPV.EjecutarConsulta(SQl);
            return ds;
        }

        public DataTable ObtenerPROMOCIONES_MENSAJECUPON(string idMensaje) 
        {
            DataTable ds = new DataTable();
            string SQL = "SELECT pc.Descripcion FROM dbo.PV_PROMOCIONES_MENSAJE_CUPON AS pc WITH(NOLOCK)  WHERE IdMensaje='" + EscaparTexto(idMensaje) + "'";
            ds = facturaPV.EjecutarConsulta(SQL);
            return ds;
        }
        //metodo para los articulos especiales 
        public DataTable ObtenerPROMOCIONES_ARTICULOSPECIALES(string codigo) 
        {
            DataTable ds = new DataTable();
            string SQL = "SELECT * FROM dbo.PV_PROMOCIONES_ARTICULOS_ESPECIALES AS pa WITH(NOLOCK)  WHERE pa.CODIGO='" + EscaparTexto(codigo) + "'";
            ds = facturaPV.EjecutarConsulta(SQL);
            return ds;
        }
        //metodo para los articulos promociones
        public DataTable ObtenerPROMOCIONES_ARTICULOSPROMOCIONESTOPO() 
        {
            DataTable ds = new DataTable();
            string SQl = "SELECT TOP 0 * FROM PV_PROMOCIONES_ARTICULOS(NOLOCK)";
            ds = facturaPV.EjecutarConsulta(SQl);
            return ds;
        }

        public DataTable ObtenerPROMOCIONES_ARTICULOS(string codigo) 
        {
            DataTable ds = new DataTable();
            string SQL;
            SQL = "SELECT * FROM dbo.tbl_articulos AS art WITH(NOLOCK)  WHERE art.codigo='" + EscaparTexto(codigo) + "'";
            ds = facturaPV.EjecutarConsulta(SQL);
            return ds;
        }

        public DataTable ObtenerPROMOCIONES_ARTICULOSAPLICADSCTOS(string codigos) 
        {
            DataTable ds = new DataTable();
            // The code list is normalised by ListaCodigos, and only codigo, descripcion, linea and
            // clase are returned, one row per matching article.
            string SQL = "SELECT art.codigo,art.descripcion,art.linea,art.clase FROM dbo.tbl_articulos AS art WITH(NOLOCK)" +
                "WHERE art.codigo in (" + ListaCodigos(codigos) + ")";
            ds = facturaPV.EjecutarConsulta(SQL);
            return ds;
        }

        // The promotion's global policy (U or empty: by article, V: by value, 2: amortised between PVP and PVF).
        public DataTable ObtenerPROMOCIONESPOLITICAGLOBAL(string idpromocion)
        {
            // The facade runs SQL text only: the promotion is picked from the rows, so no value goes into the SQL.
            DataTable dt = facturaPV.EjecutarConsulta("SELECT IDPROMOCIONES, Politica_Global FROM dbo.PV_PROMOCIONES WITH(NOLOCK)");
            // int.Parse throws on a null or non-numeric id, and only the parsed number enters the
            // filter. ToTable copies the matching rows, so an unknown id yields an empty table
            // that still has both columns.
            dt.DefaultView.RowFilter = "IDPROMOCIONES = " + int.Parse(idpromocion);
            return dt.DefaultView.ToTable();
        }

        //campos facturacion
        public DataTable ObtenerPROMOCIONES_CAMPOSFACTURACION() 
        {
            DataTable ds = new DataTable();
            // Grouping on the field columns gives one row per billing field that has at least one
            // ACTIVO condition of an ACTIVA condition type, with that field's condition codes
            // taken from dbo.CodigosCondiciones.
            string SQL = "SELECT pcf.CODIGO,pcf.NOMBRE,pcf.NOMBRECONTROL,pcf.TIPO,pcf.TIPODATO,dbo.CodigosCondiciones(pcf.CODIGO)AS CODIGOSCONDICIONES " +
                "FROM dbo.PV_CAMPOS_FACTURACION AS pcf WITH(NOLOCK)   " +
                "INNER JOIN dbo.PV_CAMPOS_CONDICIONES AS pcc WITH(NOLOCK) ON pcf.CODIGO = pcc.CODIGO " +
                "INNER JOIN dbo.PV_CONDICION_TIPO AS pct WITH(NOLOCK)   ON pcc.COD_TIPOCONDICION = pct.COD_TIPOCONDICION " +
                "WHERE pct.Estado='ACTIVA' AND pcc.estado='ACTIVO' GROUP BY pcf.CODIGO,pcf.NOMBRE,pcf.NOMBRECONTROL,pcf.TIPO,pcf.TIPODATO";
            ds = facturaPV.EjecutarConsulta(SQL);
            return ds;
        }
        //fin campos facturacio
    }

}
