using System.Data;
using EasySoft.LogicaDatos;

namespace LogicaDatos
{
    /// <summary>
    /// Strategic laboratories: the yearly budget of a supplier (Lab_Estrategicos), its share by plan type
    /// (Monto_Tipo_Plan: assigned and used) and the movements of its ledger (Kardex_Lab).
    /// </summary>
    public class ADLabEstrategicos : ADGenerico
    {
        private const string Proveedores = "EasyGestionEmpresarial.dbo.tbl_proveedores";

        public ADLabEstrategicos(string aplicacion, string basedatos) : base(aplicacion, basedatos) { }

        /// <summary>The suppliers whose column contains the text.</summary>
        public DataTable SacarProveedores(string columna, string datoBuscar)
        {
            return ADParametros.Consultar(this, "tbl_proveedores", "SELECT tipo_idproveedor, numero_idproveedor, nombre_razon, nombre_comercial FROM " + Proveedores +
                " WITH(NOLOCK) WHERE " + ADParametros.Columna(columna) + " LIKE @p0 ORDER BY nombre_comercial", "%" + datoBuscar + "%");
        }

        public DataTable SacarLabEstra(string numidproveedor, string anio_vigen)
        {
            return ADParametros.Consultar(this, "Lab_Estrategicos", "SELECT * FROM Lab_Estrategicos WITH(NOLOCK) WHERE num_idproveedor=@p0 AND anio_vigencia=@p1", numidproveedor, anio_vigen);
        }

        public DataTable SacarMontoTP(string numidproveedor, string anio_vigen, string abreviatura)
        {
            return ADParametros.Consultar(this, "Monto_Tipo_Plan", "SELECT * FROM Monto_Tipo_Plan WITH(NOLOCK) WHERE num_idproveedor=@p0 AND anio_vigencia=@p1 AND abreviatura=@p2",
                numidproveedor, anio_vigen, abreviatura);
        }

        /// <summary>The budget, its amounts by type and the ledger movements (two tables) in one transaction.</summary>
        public bool guardarLabEstr(DataTable dtLabEst, DataTable dtMonto, DataTable dtKardex,
            DataTable auxKardex)
        {
            return ADParametros.Guardar(this, Lab(dtLabEst), Monto(dtMonto), Kardex(dtKardex), Kardex(auxKardex));
        }

        public bool guardarLabEstrN(DataTable dtLabEst)
        {
            return ADParametros.Guardar(this, Lab(dtLabEst));
        }

        /// <summary>The budgets, with the supplier's name, whose column contains the text.</summary>
        public DataTable BuscarLabEstra(string columna, string buscar)
        {
            return ADParametros.Consultar(this, "Lab_Estrategicos", "SELECT l.*, p.nombre_comercial FROM Lab_Estrategicos l WITH(NOLOCK) LEFT JOIN " + Proveedores +
                " p WITH(NOLOCK) ON p.numero_idproveedor=l.num_idproveedor WHERE l." + ADParametros.Columna(columna) + " LIKE @p0 ORDER BY l.anio_vigencia, p.nombre_comercial", "%" + buscar + "%");
        }

        public DataTable SacarMontoLabEstra(string num_idproveedor, string anioVigencia)
        {
            return ADParametros.Consultar(this, "Monto_Tipo_Plan", "SELECT * FROM Monto_Tipo_Plan WITH(NOLOCK) WHERE num_idproveedor=@p0 AND anio_vigencia=@p1 ORDER BY abreviatura",
                num_idproveedor, anioVigencia);
        }

        /// <summary>The suppliers with a budget in the year, for a list.</summary>
        public DataTable SacarProveedoresddl(string anioV)
        {
            return ADParametros.Consultar(this, "Lab_Estrategicos", "SELECT l.num_idproveedor, p.nombre_comercial FROM Lab_Estrategicos l WITH(NOLOCK) LEFT JOIN " + Proveedores +
                " p WITH(NOLOCK) ON p.numero_idproveedor=l.num_idproveedor WHERE l.anio_vigencia=@p0 ORDER BY p.nombre_comercial", anioV);
        }

        /// <summary>The suppliers with an amount for the plan type in the year, for a list.</summary>
        public DataTable SacarProveedoresEstddl(string anioV, string Abr)
        {
            return ADParametros.Consultar(this, "Monto_Tipo_Plan", "SELECT m.num_idproveedor, p.nombre_comercial FROM Monto_Tipo_Plan m WITH(NOLOCK) LEFT JOIN " + Proveedores +
                " p WITH(NOLOCK) ON p.numero_idproveedor=m.num_idproveedor WHERE m.anio_vigencia=@p0 AND m.abreviatura=@p1 ORDER BY p.nombre_comercial", anioV, Abr);
        }

        /// <summary>The amount of the plan type with what is left of it (saldo).</summary>
        public DataTable sacarMontoTPlan(string idprov, string abreviatura, string anio)
        {
            return ADParametros.Consultar(this, "Monto_Tipo_Plan", "SELECT num_idproveedor, anio_vigencia, abreviatura, monto_asignado, monto_utilizado, monto_asignado-monto_utilizado AS saldo " +
                "FROM Monto_Tipo_Plan WITH(NOLOCK) WHERE num_idproveedor=@p0 AND abreviatura=@p1 AND anio_vigencia=@p2", idprov, abreviatura, anio);
        }

        public DataTable SacarLabsEstrategicos(string numidproveedor, string anio_vigen)
        {
            return ADParametros.Consultar(this, "Lab_Estrategicos", "SELECT l.*, p.nombre_comercial FROM Lab_Estrategicos l WITH(NOLOCK) LEFT JOIN " + Proveedores +
                " p WITH(NOLOCK) ON p.numero_idproveedor=l.num_idproveedor WHERE l.num_idproveedor=@p0 AND l.anio_vigencia=@p1", numidproveedor, anio_vigen);
        }

        /// <summary>The ledger's income movements (tipo 'I') of the plan type.</summary>
        public DataTable SacarINMontoTP(string numidproveedor, string anio_vigen, string abreviatura)
        {
            return ADParametros.Consultar(this, "Kardex_Lab", "SELECT * FROM Kardex_Lab WITH(NOLOCK) WHERE num_idproveedor=@p0 AND anio_vigencia=@p1 AND abreviatura=@p2 AND tipo='I' ORDER BY id_kardex",
                numidproveedor, anio_vigen, abreviatura);
        }

        private static DataTable Lab(DataTable dt) { return ADParametros.Clave(dt, "Lab_Estrategicos", "num_idproveedor", "anio_vigencia"); }

        private static DataTable Monto(DataTable dt) { return ADParametros.Clave(dt, "Monto_Tipo_Plan", "num_idproveedor", "anio_vigencia", "abreviatura"); }

        private static DataTable Kardex(DataTable dt) { return ADParametros.Clave(dt, "Kardex_Lab", "id_kardex"); }
    }
}
