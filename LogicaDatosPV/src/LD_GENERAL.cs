using System;
using System.Data;
using System.Data.SqlClient;
using EasySoft.LogicaDatos;

namespace LogicaDatos_PV
{
    /// <summary>
    /// General queries of the point of sale and the saving of a set of tables in one transaction.
    /// </summary>
    public class LD_GENERAL : ADGenerico
    {
        public LD_GENERAL(string App, string BDD)
            : base(App, BDD)
        { }

        public DataTable EjecutarSQL(string sql, string NameTable)
        {
            DataTable dt = new DataTable(NameTable);
            this.ComandoSelect = base.CrearComando(sql, CommandType.Text);
            base.Recuperar(dt);
            return dt;
        }

        /// <summary>Saves every table of dsOficina in one transaction: "OK", or the error's message.</summary>
        public string GrabarOficinas(DataSet dsOficina)
        {
            IDbTransaction tran = base.CrearTransaccion();
            try
            {
                foreach (DataTable dt in dsOficina.Tables)
                    base.Grabar(dt);
                tran.Commit();
                return "OK";
            }
            catch (Exception ex)
            {
                if (tran != null) tran.Rollback();
                return ex.Message;
            }
            finally
            {
                if (tran != null && tran.Connection != null)
                    tran.Connection.Close();
            }
        }
    

        /// <summary>Runs a SELECT whose values are @p0, @p1... into a table of the given name.</summary>
        private DataTable Consultar(string sql, string tabla, params object[] valores)
        {
            DataTable dt = new DataTable(tabla);
            this.ComandoSelect = base.CrearComando(sql, CommandType.Text);
            for (int i = 0; i < valores.Length; i++)
                ((SqlCommand)this.ComandoSelect).Parameters.AddWithValue("@p" + i, valores[i] ?? DBNull.Value);
            base.Recuperar(dt);
            return dt;
        }

        /// <summary>SELECT TOP Top * FROM TableName, with Where as the condition when it is not empty.</summary>
        public DataTable ObtenerDatos(string TableName, string Top, string Where)
        {
            string sql = "SELECT TOP " + Top + " * FROM " + TableName + " WITH(NOLOCK)";
            if (Where != null && !Where.Trim().Equals(""))
                sql += " WHERE " + Where;
            return EjecutarSQL(sql, TableName);
        }

        /// <summary>The database server's date and time.</summary>
        public DateTime ObtenerFecha()
        {
            this.ComandoSelect = base.CrearComando("SELECT GETDATE()", CommandType.Text);
            return Convert.ToDateTime(base.EjecutarEscalar(this.ComandoSelect));
        }

        public int EjecutarNonQuery(string sql)
        {
            return base.EjecutarNoQuery(base.CrearComando(sql, CommandType.Text));
        }

        /// <summary>An invoice's header and detail (tbl_maestrofact, tbl_detallefact) that meet Where, to void it.</summary>
        public DataSet ObtenerTablasAnulacion(string TOP, string Where)
        {
            DataSet ds = new DataSet("Anulacion");
            ds.Tables.Add(ObtenerDatos("tbl_maestrofact", TOP, Where));
            ds.Tables.Add(ObtenerDatos("tbl_detallefact", TOP, Where));
            return ds;
        }

        /// <summary>Saves the voided invoice's tables in one transaction: "OK", or the error's message.</summary>
        public string AnularFacturar(DataSet Tablas)
        {
            return GrabarOficinas(Tablas);
        }

        public DataTable ObtenerFormaPago(string TOP, string Where)
        {
            return ObtenerDatos("tbl_formapago", TOP, Where);
        }

        public DataTable ObtenerTarjetas(string TOP, string Where)
        {
            return ObtenerDatos("tbl_tarjetas", TOP, Where);
        }

        public DataTable ObtenerDesgloseCanc(string Where)
        {
            return ObtenerDatos("tbl_desglosecanc", "100 PERCENT", Where);
        }

        /// <summary>The offices run by a franchisee.</summary>
        public DataTable SacarOficinaFranquiciado()
        {
            return Consultar("SELECT * FROM Oficina WITH(NOLOCK) WHERE ISNULL(numero_idFranquiciado, '') <> ''", "Oficina");
        }

        /// <summary>The kinds of document sent to the head office (all, or only the active ones).</summary>
        public DataTable ObtenerTipoDocumentoEnvioMatriz(bool todos)
        {
            return Consultar("SELECT * FROM tbl_TipoDocumentoEnvioMatriz WITH(NOLOCK)" + (todos ? "" : " WHERE estado = 'A'"), "tbl_TipoDocumentoEnvioMatriz");
        }

        public DataTable ObtenerDeparatamento(bool todos)
        {
            return Consultar("SELECT * FROM bdgeneral.dbo.DEPARTAMENTOS WITH(NOLOCK)" + (todos ? "" : " WHERE estado = 'A'"), "DEPARTAMENTOS");
        }

        public DataTable ObtenerAreas(string oficina, bool todos)
        {
            return Consultar("SELECT * FROM bdgeneral.dbo.AREAS WITH(NOLOCK) WHERE oficina = @p0" + (todos ? "" : " AND estado = 'A'"), "AREAS", oficina);
        }

        /// <summary>The next number of the document pouches (tbl_DocumentoValija).</summary>
        public int ObtenerCodigoDocumentoValija()
        {
            this.ComandoSelect = base.CrearComando("SELECT ISNULL(MAX(id_documento_valija), 0) + 1 FROM tbl_DocumentoValija WITH(NOLOCK)", CommandType.Text);
            return Convert.ToInt32(base.EjecutarEscalar(this.ComandoSelect));
        }

        public DataTable ObtenerDocumentoValija(int top, string id)
        {
            return Consultar("SELECT TOP " + top + " * FROM tbl_DocumentoValija WITH(NOLOCK) WHERE id_documento_valija = @p0", "tbl_DocumentoValija", id);
        }

        /// <summary>The pouch documents that match the given fields; an empty field matches all.</summary>
        public DataTable ObtenerDocumentosValijasParametrizados(string idtipoDocumento, string codigodepartamento, string codigoarea, string cedularesponsable, string nombreDocumento, string idDocumentoValija)
        {
            return Consultar("SELECT * FROM tbl_DocumentoValija WITH(NOLOCK) WHERE (@p0 = '' OR id_tipo_documento = @p0) AND (@p1 = '' OR codigo_departamento = @p1)"
                + " AND (@p2 = '' OR codigo_area = @p2) AND (@p3 = '' OR cedula_responsable = @p3) AND (@p4 = '' OR nombre_documento LIKE '%' + @p4 + '%')"
                + " AND (@p5 = '' OR id_documento_valija = @p5)", "tbl_DocumentoValija",
                idtipoDocumento ?? "", codigodepartamento ?? "", codigoarea ?? "", cedularesponsable ?? "", nombreDocumento ?? "", idDocumentoValija ?? "");
        }
    }
}
