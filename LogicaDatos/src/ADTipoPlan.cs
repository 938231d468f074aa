/*
 * Reads and saves plan types together with the branches each type reaches and the accounts set for
 * it, all through ADParametros on the connection that the ADGenerico base opens for the
 * application and database. Queries bind their values as @p0, @p1 in the order they are passed,
 * and every read uses NOLOCK. guardar hands the three tables to one Guardar call after Clave has
 * tagged each one with its stored table and key columns.
 */
using System.Data;
using EasySoft.LogicaDatos;

namespace LogicaDatos
{
    /// <summary>
    /// Plan types (Tipo_Plan_M, the templates that plans are made from, keyed by abbreviation), the
    /// branches that each type reaches (Sucursal_X_Tipo) and the accounts set for it (Ctas_Tipo_Plan).
    /// </summary>
    public class ADTipoPlan : ADGenerico
    {
        /// <summary>
        /// Three-part name prefix for VSucursal and Oficina, which are read from that other
        /// database rather than from the connection's own; SacarSucursales, SacarVSucursales and
        /// SacarOficinasPlanM depend on it.
        /// </summary>
        private const string Easy = "EasyGestionEmpresarial.dbo.";

        public ADTipoPlan(string aplicacion, string basedatos) : base(aplicacion, basedatos) { }

        /// <summary>The branches that have offices of the company.</summary>
        public DataTable SacarSucursales(string compania)
        {
            // Only branches with at least one office of the company are returned: the IN subquery
            // on Oficina, with the company bound as @p0, filters them.
            return ADParametros.Consultar(this, "VSucursal", "SELECT s.Sucursal, s.Nombre FROM " + Easy + "VSucursal s WITH(NOLOCK) " +
                "WHERE s.Sucursal IN (SELECT o.Sucursal FROM " + Easy + "Oficina o WITH(NOLOCK) WHERE o.Compania=@p0) ORDER BY s.Sucursal", compania);
        }

        /// <summary>
        /// Each table goes through Clave with its key columns: Tipo_Plan_M by abreviatura,
        /// Sucursal_X_Tipo by abreviatura, compania and sucursal, Ctas_Tipo_Plan by abreviatura,
        /// compania and cuenta. All three are passed to a single Guardar call.
        /// </summary>
        public bool guardar(DataTable dtTipoPlan, DataTable dtSucursal, DataTable dtCtasCont)
        {
            return ADParametros.Guardar(this, ADParametros.Clave(dtTipoPlan, "Tipo_Plan_M", "abreviatura"),
                ADParametros.Clave(dtSucursal, "Sucursal_X_Tipo", "abreviatura", "compania", "sucursal"),
                ADParametros.Clave(dtCtasCont, "Ctas_Tipo_Plan", "abreviatura", "compania", "cuenta"));
        }

        /// <summary>
        /// Saves only the Tipo_Plan_M rows, keyed by abreviatura, and does not touch the type's
        /// branches or accounts.
        /// </summary>
        public bool guardarMontoPlan(DataTable dtTipoPlan)
        {
            return ADParametros.Guardar(this, ADParametros.Clave(dtTipoPlan, "Tipo_Plan_M", "abreviatura"));
        }

        public DataTable EstrTipoPlan()
        {
            return ADParametros.Estructura(this, "Tipo_Plan_M");
        }

        public DataTable EstrSucursales()
        {
            return ADParametros.Estructura(this, "Sucursal_X_Tipo");
        }

        public DataTable SacarVSucursales(string abreviatura)
        {
            // The LEFT JOIN keeps a branch of the type even when VSucursal has no row for it;
            // Nombre is then null.
            return ADParametros.Consultar(this, "Sucursal_X_Tipo", "SELECT t.abreviatura, t.compania, t.sucursal, s.Nombre FROM Sucursal_X_Tipo t WITH(NOLOCK) " +
                "LEFT JOIN " + Easy + "VSucursal s WITH(NOLOCK) ON s.Sucursal=t.sucursal WHERE t.abreviatura=@p0 ORDER BY t.sucursal", abreviatura);
        }

        /// <summary>The plan types whose column equals the value.</summary>
        public DataTable SacarTipoPlan(string columna, string abreviatura)
        {
            // The column name is placed in the SQL text after going through ADParametros.Columna;
            // only the value is bound, as @p0.
            return ADParametros.Consultar(this, "Tipo_Plan_M", "SELECT * FROM Tipo_Plan_M WITH(NOLOCK) WHERE " + ADParametros.Columna(columna) + "=@p0", abreviatura);
        }

        /// <summary>The plan types whose column contains the text.</summary>
        public DataTable BuscarTipoPlan(string buscar, string columna)
        {
            // buscar is wrapped in % so it matches anywhere: "ab" becomes "%ab%". Any % or _ typed
            // in buscar keeps its LIKE meaning.
            return ADParametros.Consultar(this, "Tipo_Plan_M", "SELECT * FROM Tipo_Plan_M WITH(NOLOCK) WHERE " + ADParametros.Columna(columna) + " LIKE @p0 ORDER BY abreviatura", "%" + buscar + "%");
        }

        public DataTable SacarTodosTipoPlan()
        {
            // Only active types (estado 'A') are returned, ordered by abbreviation.
            return ADParametros.Consultar(this, "Tipo_Plan_M", "SELECT * FROM Tipo_Plan_M WITH(NOLOCK) WHERE estado='A' ORDER BY abreviatura");
        }

        /// <summary>The type's accounts for the company, narrowed by the caller's condition (SQL, may be empty).</summary>
        public DataTable SacarCtasCont(string abreviatura, string condicion, string compania)
        {
            // condicion is inserted as it stands between the bound filters and ORDER BY. A
            // non-empty condicion therefore has to start with a connector, e.g. "AND monto>0".
            return ADParametros.Consultar(this, "Ctas_Tipo_Plan", "SELECT cuenta, descripcion, monto FROM Ctas_Tipo_Plan WITH(NOLOCK) WHERE abreviatura=@p0 AND compania=@p1 " +
                condicion + " ORDER BY cuenta", abreviatura, compania);
        }

        /// <summary>The company's active accounts that the type does not have yet, to be added to it.</summary>
        public DataTable SacarCtasContAd(string abreviatura, string compania)
        {
            // @p1, the company, is used both in the outer filter and in the subquery. Accounts
            // that Ctas_Tipo_Plan already holds for this type and company drop out.
            return ADParametros.Consultar(this, "Cuentas_Contables", "SELECT c.cuenta, c.descripcion FROM Cuentas_Contables c WITH(NOLOCK) WHERE c.compania=@p1 AND c.estado='A' " +
                "AND c.cuenta NOT IN (SELECT t.cuenta FROM Ctas_Tipo_Plan t WITH(NOLOCK) WHERE t.abreviatura=@p0 AND t.compania=@p1) ORDER BY c.cuenta", abreviatura, compania);
        }

        public DataTable SacarCtasContTbl(string abreviatura)
        {
            return ADParametros.Consultar(this, "Ctas_Tipo_Plan", "SELECT * FROM Ctas_Tipo_Plan WITH(NOLOCK) WHERE abreviatura=@p0", abreviatura);
        }

        public DataTable SacarCtasPlanM(string abreviatura)
        {
            // The filter is by type only, so the same account held under several companies is
            // folded by DISTINCT. It stays split only where the descriptions differ.
            return ADParametros.Consultar(this, "Ctas_Tipo_Plan", "SELECT DISTINCT cuenta, descripcion FROM Ctas_Tipo_Plan WITH(NOLOCK) WHERE abreviatura=@p0 ORDER BY cuenta", abreviatura);
        }

        /// <summary>The active offices of the type's branches.</summary>
        public DataTable SacarOficinasPlanM(string abreviatura)
        {
            // The INNER JOIN keeps only active offices whose company and branch are listed for the
            // type in Sucursal_X_Tipo.
            return ADParametros.Consultar(this, "oficina", "SELECT o.Compania, o.Sucursal, o.Oficina, o.Nombre FROM " + Easy + "Oficina o WITH(NOLOCK) " +
                "INNER JOIN Sucursal_X_Tipo t WITH(NOLOCK) ON t.compania=o.Compania AND t.sucursal=o.Sucursal WHERE t.abreviatura=@p0 AND o.estado='A' ORDER BY o.Oficina", abreviatura);
        }
    }
}
