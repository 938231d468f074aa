using System;
using System.Data;
using System.Data.SqlClient;
using EasySoft.LogicaDatos;

namespace LogicaDatos_PV
{
    /// <summary>
    /// Inventory plans of an office (PLAN_INVENTARIO with its articles, offices and invoicing days).
    /// TOP is the text that goes after SELECT TOP ("0" gives the table's columns only); where, when
    /// not empty, the condition.
    /// </summary>
    public class LD_PlanInventario : ADGenerico
    {
        public LD_PlanInventario(string App, string BDD)
            : base(App, BDD)
        { }

        private DataTable Obtener(string tabla, string TOP, string where)
        {
            string sql = "SELECT TOP " + TOP + " * FROM " + tabla + " WITH(NOLOCK)";
            if (!where.Trim().Equals(""))
                sql += " WHERE " + where;
            DataTable dt = new DataTable(tabla);
            this.ComandoSelect = base.CrearComando(sql, CommandType.Text);
            base.Recuperar(dt);
            return dt;
        }

        public DataTable ObtenerPlanInventario(string TOP, string where)
        {
            return Obtener("PLAN_INVENTARIO", TOP, where);
        }

        public DataTable ObtenerPlanArticulos(string TOP, string where)
        {
            return Obtener("PLAN_ARTICULOS", TOP, where);
        }

        public DataTable ObtenerPlanOficinas(string TOP, string where)
        {
            return Obtener("PLAN_OFICINAS", TOP, where);
        }

        /// <summary>The movement causes (tbl_tipocausa) that meet where.</summary>
        public DataTable ObtenerCausa(string where)
        {
            return Obtener("tbl_tipocausa", "100 PERCENT", where);
        }

        /// <summary>The invoicing plan (origin PIF) that the office began today, if any.</summary>
        public DataTable ObtenerPlanificacionesXDia(string oficina)
        {
            DataTable dt = new DataTable("PLAN_FACTURACION");
            this.ComandoSelect = base.CrearComando("SELECT * FROM PLAN_FACTURACION WITH(NOLOCK) WHERE OFICINA = @oficina AND ORIGEN = 'PIF' AND FECHA_INICIO >= @desde AND FECHA_INICIO < @hasta", CommandType.Text);
            this.ComandoSelect.Parameters.Add(new SqlParameter("@oficina", oficina));
            this.ComandoSelect.Parameters.Add(new SqlParameter("@desde", DateTime.Today));
            this.ComandoSelect.Parameters.Add(new SqlParameter("@hasta", DateTime.Today.AddDays(1)));
            base.Recuperar(dt);
            return dt;
        }

        /// <summary>The next plan number of the office, or -1 when it cannot be read.</summary>
        public long ObtenerIdPlan(string oficina)
        {
            try
            {
                this.ComandoSelect = base.CrearComando("SELECT ISNULL(MAX(ID_PLAN), 0) + 1 FROM PLAN_INVENTARIO WITH(NOLOCK) WHERE OFICINA = @oficina", CommandType.Text);
                this.ComandoSelect.Parameters.Add(new SqlParameter("@oficina", oficina));
                return Convert.ToInt64(base.EjecutarEscalar(this.ComandoSelect));
            }
            catch
            {
                return -1;
            }
        }
    }
}
