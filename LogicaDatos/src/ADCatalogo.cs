/*
 * Reads the accounting catalogs that plans use and returns each one either as a DataTable or
 * wrapped in a new DataSet through EnDataSet. Every query goes through ADParametros.Consultar,
 * given this object, a table name and SQL whose @p0, @p1 … placeholders match the trailing values
 * in order. The account queries take the company id as text and parse it to long.
 * ObtenerCatalogoGastos calls ObtenerCuentas, so both apply the same group-prefix and active-state
 * rules.
 */
using System.Data;
using EasySoft.LogicaDatos;

namespace LogicaDatos
{
    /// <summary>
    /// The catalogs of the plans' accounting: the chart of accounts (Cuentas_Contables, by company id),
    /// accounts by cost centre, withholdings, prompt-payment discounts and the company of each user.
    /// </summary>
    public class ADCatalogo : ADGenerico
    {
        /// <summary>
        /// Both arguments go straight to ADGenerico, and every query below runs through this
        /// object.
        /// </summary>
        public ADCatalogo(string aplicacion, string basedatos) : base(aplicacion, basedatos) { }

        /// <summary>Any table, filtered by the caller's condition (SQL, may be empty).</summary>
        public DataSet ObtenerCatalogo(string tabla, string filtro)
        {
            // With an empty or null filtro the statement is a plain SELECT * of the table.
            // Otherwise the text is appended after WHERE unchanged, so it must be valid SQL for
            // that table.
            return EnDataSet(ADParametros.Consultar(this, tabla, "SELECT * FROM " + tabla + (string.IsNullOrEmpty(filtro) ? "" : " WHERE " + filtro)));
        }

        public DataSet ObtenerCatalogoRetenciones(long idEmpresa)
        {
            // Only rows in state 'A' are returned, ordered by codigo, and the table is wrapped by
            // EnDataSet.
            return EnDataSet(ADParametros.Consultar(this, "Retenciones", "SELECT * FROM Retenciones WITH(NOLOCK) WHERE id_empresa=@p0 AND estado='A' ORDER BY codigo", idEmpresa));
        }

        public DataSet ObtenerCatalogoGastos(long idEmpresa, string strGrupoCuenta)
        {
            // The long id is turned into text only so ObtenerCuentas can parse it back, so the
            // group filter works exactly as it does there.
            return EnDataSet(ObtenerCuentas(idEmpresa.ToString(), strGrupoCuenta));
        }

        public DataSet ObtenerCatalogoProntoPago(long idEmpresa)
        {
            // Active rows are ordered by dias, so the shortest term comes first.
            return EnDataSet(ADParametros.Consultar(this, "Pronto_Pago", "SELECT * FROM Pronto_Pago WITH(NOLOCK) WHERE id_empresa=@p0 AND estado='A' ORDER BY dias", idEmpresa));
        }

        public DataSet ObtenerCuentasPorCentroCosto(long Id_Empresa, string ctcosto)
        {
            // The inner join leaves out any cost-centre link whose account is missing from
            // Cuentas_Contables for the same company. The account state is not checked here,
            // unlike in ObtenerCuentas.
            return EnDataSet(ADParametros.Consultar(this, "Cuentas_Contables", "SELECT c.cuenta, c.descripcion FROM Centros_Costo_Cuenta cc WITH(NOLOCK) " +
                "INNER JOIN Cuentas_Contables c WITH(NOLOCK) ON c.id_empresa=cc.id_empresa AND c.cuenta=cc.cuenta WHERE cc.id_empresa=@p0 AND cc.ctcosto=@p1 ORDER BY c.cuenta", Id_Empresa, ctcosto));
        }

        public DataSet ObtenerCentrosCostoPorCuenta(long Id_Empresa, string cuenta)
        {
            // Only the link table is read, so the cost-centre description is the copy stored
            // there.
            return EnDataSet(ADParametros.Consultar(this, "Centros_Costo_Cuenta", "SELECT ctcosto, descripcion_ctcosto FROM Centros_Costo_Cuenta WITH(NOLOCK) " +
                "WHERE id_empresa=@p0 AND cuenta=@p1 ORDER BY ctcosto", Id_Empresa, cuenta));
        }

        /// <summary>The company's active accounts of the group (the accounts whose code starts with it).</summary>
        public DataTable ObtenerCuentas(string idEmpresa, string strGrupoCuenta)
        {
            // strGrupoCuenta + "%" makes a prefix match, so group "51" finds 51, 5101 and 51020.
            // An empty or null group gives "%" and returns every active account. long.Parse throws
            // on an id that is not an integer.
            return ADParametros.Consultar(this, "Cuentas_Contables", "SELECT cuenta, descripcion FROM Cuentas_Contables WITH(NOLOCK) WHERE id_empresa=@p0 AND cuenta LIKE @p1 AND estado='A' ORDER BY cuenta",
                long.Parse(idEmpresa), strGrupoCuenta + "%");
        }

        /// <summary>The accounts of the list ("a,b" or "a','b").</summary>
        public DataTable ObtenerCuentasSeleccionadas(string idEmpresa, string strCtsSelect)
        {
            // The company id is added first so that it is @p0, matching the SQL below.
            System.Collections.Generic.List<object> valores = new System.Collections.Generic.List<object>();
            valores.Add(long.Parse(idEmpresa));
            // The array is taken only after this call, so whatever Lista leaves in valores is sent
            // with the query alongside the IN list text it returns.
            string lista = ADParametros.Lista(valores, strCtsSelect);
            return ADParametros.Consultar(this, "Cuentas_Contables", "SELECT cuenta, descripcion FROM Cuentas_Contables WITH(NOLOCK) WHERE id_empresa=@p0 AND cuenta IN (" + lista + ") ORDER BY cuenta",
                valores.ToArray());
        }

        public DataTable ObtenerCompania(string usuario)
        {
            // Returns all columns of the Usuario_Compania rows that match usuario exactly.
            return ADParametros.Consultar(this, "Usuario_Compania", "SELECT * FROM Usuario_Compania WITH(NOLOCK) WHERE usuario=@p0", usuario);
        }

        /// <summary>
        /// Wraps a table in a new DataSet for the methods that return DataSet. A null table gives
        /// null, not an empty DataSet. ADO.NET refuses to add a table that already belongs to
        /// another DataSet.
        /// </summary>
        private static DataSet EnDataSet(DataTable dt)
        {
            if (dt == null) return null;
            DataSet ds = new DataSet();
            ds.Tables.Add(dt);
            return ds;
        }
    }
}
