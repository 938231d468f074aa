/*
 * Reads point-of-sale reference data and minimum-advance records through the helpers inherited
 * from ADGenerico. Each reader builds a SELECT, sets it as ComandoSelect through CrearComando, and
 * fills a DataTable with a fixed name through Recuperar. Filter arguments are spliced into the SQL
 * text: free text passes through Escapar, while ids and lists go in as given. Readers answer null
 * when anything inside their try fails. grabar saves an advance's header and details under one
 * transaction.
 */
using System;
using System.Data;
using EasySoft.LogicaDatos;

namespace LogicaDatosRecepcion
{
    /// <summary>
    /// Offices and their minimum cash advances (PV_MINAVANCESVALORES / PV_MINAVANCESDETALLES) on the
    /// point-of-sale database. The point of sale's LD_PuntoVenta (021) builds on it.
    /// </summary>
    public class ADPuntoVenta : ADGenerico
    {
        public ADPuntoVenta(string App, string BDD) : base(App, BDD) { }

        /// <summary>
        /// Doubles every single quote so the text stays inside a '...' literal, e.g. d'agua becomes
        /// d''agua; a null argument stays null.
        /// </summary>
        protected static string Escapar(string valor)
        {
            return valor == null ? null : valor.Replace("'", "''");
        }

        public DataTable sacarprovincias()
        {
            DataTable dt = new DataTable("tbl_zona");
            try
            {
                base.ComandoSelect = base.CrearComando("SELECT zona, descripcion FROM dbo.tbl_zona WITH(NOLOCK) ORDER BY descripcion", CommandType.Text);
                base.Recuperar(dt);
                return dt;
            }
            catch (Exception e)
            {
                new Exception(e.Message);
                return null;
            }
        }
        public DataTable sacarciudad()
        {
            DataTable dt = new DataTable("tbl_ciudad");
            try
            {
                base.ComandoSelect = base.CrearComando("SELECT ciudad, descripcion, provincia FROM dbo.tbl_ciudad WITH(NOLOCK) ORDER BY descripcion", CommandType.Text);
                base.Recuperar(dt);
                return dt;
            }
            catch (Exception e)
            {
                new Exception(e.Message);
                return null;
            }
        }
        /// <summary>The database server's date and time, as text.</summary>
        public String ObtenerFecha()
        {
            base.ComandoSelect = base.CrearComando("SELECT GETDATE()", CommandType.Text);
            return base.EjecutarEscalar(base.ComandoSelect).ToString();
        }

        #region 09-08-2012 AVANCE
        public DataTable sacarAvancesDet(String idavance)
        {

            DataTable dt = new DataTable("PV_MINAVANCESDETALLES");

            String search = "";
            try
            {

                // idavance is placed unquoted, so it must be numeric text. The inner join with
                // VOficina on compania, oficina and sucursal drops detail rows whose office has no
                // VOficina row. The office name is returned as descripcion.
                search = "SELECT a.*,o.Nombre AS descripcion FROM dbo.PV_MINAVANCESDETALLES a WITH(NOLOCK) INNER JOIN dbo.VOficina o WITH(NOLOCK) ON a.COMPANIA=o.Compania AND a.OFICINA=o.Oficina AND a.SUCURSAL=o.Sucursal WHERE a.IDMINAVANCES=" + idavance + " ORDER BY descripcion";

                base.ComandoSelect = base.CrearComando(search, CommandType.Text);
                base.Recuperar(dt);
                return dt;
            }
            catch (Exception e)
            {
                new Exception(e.Message);
                return null;
            }
        }
        public DataTable sacaravancescab(String idavance, String descripcion)
        {

            DataTable dt = new DataTable("PV_MINAVANCESVALORES");

            String search = "";
            try
            {
                // The arguments are reused as SQL fragments: an empty string adds no filter, and a
                // filled one becomes the clause text. The description acts as a prefix match
                // through LIKE ...%.
                if (!descripcion.Equals(""))
                    descripcion = " and descripcion like '" + Escapar(descripcion) + "%'";
                if (!idavance.Equals(""))
                    idavance = " where IDMINAVANCES =" + idavance;
                search = "SELECT * FROM dbo.PV_MINAVANCESVALORES WITH(NOLOCK)  " + idavance + descripcion + " ORDER BY IDMINAVANCES";

                base.ComandoSelect = base.CrearComando(search, CommandType.Text);
                base.Recuperar(dt);
                return dt;
            }
            catch (Exception e)
            {
                new Exception(e.Message);
                return null;
            }
        }
        public DataTable sacaroficinas(String sucursal, String oficina, String descripcion, String provincia, String canton, String tipo)
        {

            DataTable dt = new DataTable("VOficina");

            String search = "";
            try
            {

                // sucursal, oficina, provincia and canton are comma-separated lists placed inside
                // IN (...), e.g. sucursal "1,2" becomes " AND Sucursal IN (1,2) ". An empty list
                // adds no filter.
                if (!sucursal.Equals(""))
                    sucursal = " AND Sucursal IN (" + sucursal + ") ";
                if (!oficina.Equals(""))
                    oficina = " AND Oficina IN (" + oficina + ") ";
                if (!descripcion.Equals(""))
                    descripcion = " AND Nombre LIKE '" + Escapar(descripcion) + "%' ";
                if (!provincia.Equals(""))
                    provincia = " AND provincia IN (" + provincia + ") ";
                if (!canton.Equals(""))
                    canton = " AND canton IN (" + canton + ") ";
                // tipo "F" becomes "!", giving numero_idFranquiciado !='', so only offices with a
                // franchisee number are returned. Any other value becomes empty and the filter is
                // dropped.
                tipo=tipo.Equals("F")?"!":"";
                if (!tipo.Equals(""))
                    tipo = "AND numero_idFranquiciado "+tipo + "='' ";
                // Only offices with estado 'A' are returned. Every row gets a constant text column
                // sel holding 'False'.
                search = "SELECT *,'False' as sel FROM dbo.VOficina WITH(NOLOCK) WHERE estado='A'" + sucursal + oficina + descripcion + provincia + canton + tipo + " ORDER BY nombre";

                base.ComandoSelect = base.CrearComando(search, CommandType.Text);
                base.Recuperar(dt);
                return dt;
            }
            catch (Exception e)
            {
                new Exception(e.Message);
                return null;
            }
        }
        public DataTable sacaroficinasavances(String fechainicio, String fechafin, String idavance)
        {
            DataTable dt = new DataTable("PV_MINAVANCESVALORES");
            String search = "";
            try
            {

                // Returns details of ACTIVO or PENDIENTE advances, other than idavance itself,
                // that meet two conditions. An endpoint of the stored range must fall in the given
                // range, and an endpoint of the given range must fall in the stored range. E.g.
                // stored days 5–10 with given 8–12: 10 lies in 8–12 and 8 lies in 5–10, so the
                // advance is returned.
                search = "SELECT ad.*,a.descripcion,a.FECHAINICIO,a.FECHAFIN,a.ESTADO FROM dbo.PV_MINAVANCESDETALLES ad WITH(NOLOCK) INNER JOIN dbo.PV_MINAVANCESVALORES a WITH(NOLOCK) ON ad.IDMINAVANCES = a.IDMINAVANCES WHERE (a.ESTADO='ACTIVO' OR a.ESTADO='PENDIENTE')  and a.IDMINAVANCES!='" + Escapar(idavance) + "'AND (((a.FECHAINICIO BETWEEN '" + Escapar(fechainicio) + "' AND '" + Escapar(fechafin) + "') OR (a.FECHAFIN BETWEEN '" + Escapar(fechainicio) + "' AND '" + Escapar(fechafin) + "')) AND (('" + Escapar(fechainicio) + "' BETWEEN a.FECHAINICIO AND a.FECHAFIN) OR ('" + Escapar(fechafin) + "' BETWEEN a.FECHAINICIO AND a.FECHAFIN)))";

                base.ComandoSelect = base.CrearComando(search, CommandType.Text);
                base.Recuperar(dt);
                return dt;
            }
            catch (Exception e)
            {
                new Exception(e.Message);
                return null;
            }
        }
        public string sacarultimoidavance()
        {
            DataTable dt = new DataTable("PV_MINAVANCESVALORES");
            String search = "";
            try
            {

                // The next id is one above the current maximum, or 1 on an empty table. It is only
                // read here; nothing is reserved until a row is saved.
                search = "SELECT ISNULL(MAX(IDMINAVANCES),0)+1 FROM dbo.PV_MINAVANCESVALORES WITH(NOLOCK)";

                base.ComandoSelect = base.CrearComando(search, CommandType.Text);
                base.Recuperar(dt);
                // The aggregate always yields exactly one row, so Rows[0][0] exists whenever the
                // query runs.
                return dt.Rows[0][0].ToString();
            }
            catch (Exception e)
            {
                new Exception(e.Message);
                return null;
            }
        }
        public bool grabar(DataTable dtTableCab,DataTable dtTableDet)
        {
            // Both saves run under the transaction obtained here, so a failure in either undoes
            // both.
            IDbTransaction localTrans = base.CrearTransaccion();
            try
            {
                // The header is saved before its detail lines.
                base.Grabar(dtTableCab);
                base.Grabar(dtTableDet);
                localTrans.Commit();
                return true;
            }
            catch (Exception e)
            {
                // On any failure the transaction is rolled back and false is returned; the
                // exception itself is not passed on.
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
                }
            }
        }
        /// <summary>
        /// Builds the four advance states in memory, with the same text in tipo and descripcion.
        /// ACTIVO and PENDIENTE are the states that sacaroficinasavances treats as current.
        /// </summary>
        public DataTable estados()
        {
            DataTable dt = new DataTable("tipo");
            dt.Columns.Add("tipo");
            dt.Columns.Add("descripcion");
            
            DataRow dr = dt.NewRow();
            dr["tipo"]="ACTIVO";
            dr["descripcion"]="ACTIVO";
            dt.Rows.Add(dr);

            dr = dt.NewRow();
            dr["tipo"]="INACTIVO";
            dr["descripcion"]="INACTIVO";
            dt.Rows.Add(dr);

            dr = dt.NewRow();
            dr["tipo"]="PENDIENTE";
            dr["descripcion"]="PENDIENTE";
            dt.Rows.Add(dr);

            dr = dt.NewRow();
            dr["tipo"]="CADUCADO";
            dr["descripcion"]="CADUCADO";
            dt.Rows.Add(dr);

            return dt;
        }
        #endregion
    }
}
