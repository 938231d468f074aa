/*
 * Reads and saves an office's inventory plans. The generic readers pass a table name, the TOP text
 * and a condition to Obtener, which builds the SQL text; the date, office and plan readers bind
 * their values as parameters instead. Each reader sets ComandoSelect and then calls Recuperar to
 * fill its table from that command. Saves go through GrabarTablas, which writes the tables of one
 * or more data sets in a single transaction and returns "OK" or the error message instead of
 * throwing.
 */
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

        /// <summary>
        /// where must not be null, since Trim is called on it; a blank where adds no WHERE clause.
        /// For example, PLAN_ARTICULOS with TOP "10" and where "ID_PLAN = 5" gives SELECT TOP 10 *
        /// FROM PLAN_ARTICULOS WITH(NOLOCK) WHERE ID_PLAN = 5. TOP and where are inserted exactly
        /// as written.
        /// </summary>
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
            // "100 PERCENT" after TOP returns every row that meets where.
            return Obtener("tbl_tipocausa", "100 PERCENT", where);
        }

        /// <summary>The invoicing plan (origin PIF) that the office began today, if any.</summary>
        public DataTable ObtenerPlanificacionesXDia(string oficina)
        {
            DataTable dt = new DataTable("PLAN_FACTURACION");
            // The range runs from midnight today up to, but not including, midnight tomorrow by
            // this process's local date, so a plan begun today at 23:59 matches and one begun
            // tomorrow at 00:00 does not.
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
                // ISNULL turns the MAX for an office with no plans into 0, so the first plan gets
                // 1; if the highest ID_PLAN is 7, the result is 8.
                this.ComandoSelect = base.CrearComando("SELECT ISNULL(MAX(ID_PLAN), 0) + 1 FROM PLAN_INVENTARIO WITH(NOLOCK) WHERE OFICINA = @oficina", CommandType.Text);
                this.ComandoSelect.Parameters.Add(new SqlParameter("@oficina", oficina));
                return Convert.ToInt64(base.EjecutarEscalar(this.ComandoSelect));
            }
            catch
            {
                // Any exception from building or running the command yields -1 instead of being
                // thrown, so callers must check for it.
                return -1;
            }
        }
    

        /// <summary>Saves every table of each data set (the plan's, then its kardex) in one transaction: "OK", or the error's message.</summary>
        private string GrabarTablas(params DataSet[] conjuntos)
        {
            // The saves below are committed or rolled back together through this transaction. A
            // null data set is skipped, and tables are written in argument order and then in each
            // set's Tables order.
            IDbTransaction tran = base.CrearTransaccion();
            try
            {
                foreach (DataSet ds in conjuntos)
                    if (ds != null)
                        foreach (DataTable dt in ds.Tables)
                            base.Grabar(dt);
                tran.Commit();
                return "OK";
            }
            catch (Exception ex)
            {
                // A failure in any table undoes the tables already written, and the caller
                // receives ex.Message in place of "OK".
                tran.Rollback();
                return ex.Message;
            }
        }

        public string GrabarPlanInventario(DataSet dsPlanInventario, DataSet dsKardex)
        {
            // The plan's tables are written before the kardex tables, and dsKardex may be null.
            return GrabarTablas(dsPlanInventario, dsKardex);
        }

        public string ModificarPlanArticulo(DataSet dsPlanArticulo)
        {
            return GrabarTablas(dsPlanArticulo);
        }

        public string GuardarPlanDescuentos(DataSet dsPlanDescuentos)
        {
            return GrabarTablas(dsPlanDescuentos);
        }

        /// <summary>The articles of a plan of the office in the given state, to print it.</summary>
        public DataTable ObtenerImprimirPlan(string ID_PLAN, string OFICINA, string ESTADO)
        {
            DataTable dt = new DataTable("PLAN_ARTICULOS");
            // Joining on both ID_PLAN and OFICINA ties each article to its own office's plan
            // header. Only the article columns come back, and no rows come back when the header's
            // ESTADO differs from the one given.
            this.ComandoSelect = base.CrearComando("SELECT a.* FROM PLAN_ARTICULOS a WITH(NOLOCK) INNER JOIN PLAN_INVENTARIO p WITH(NOLOCK) ON p.ID_PLAN = a.ID_PLAN AND p.OFICINA = a.OFICINA WHERE a.ID_PLAN = @plan AND a.OFICINA = @oficina AND p.ESTADO = @estado", CommandType.Text);
            this.ComandoSelect.Parameters.Add(new SqlParameter("@plan", ID_PLAN));
            this.ComandoSelect.Parameters.Add(new SqlParameter("@oficina", OFICINA));
            this.ComandoSelect.Parameters.Add(new SqlParameter("@estado", ESTADO));
            base.Recuperar(dt);
            return dt;
        }

        public DataTable ObtenerPlanDescuentoCabecera(string TOP, string Where)
        {
            return Obtener("PLAN_DESCUENTOCAB", TOP, Where);
        }

        public DataTable ObtenerPlanDescuentoDetalle(string TOP, string Where)
        {
            return Obtener("PLAN_DESCUENTODET", TOP, Where);
        }

        public DataTable ObtenerValorDescuento(string TOP, string Where)
        {
            // Runs the same query as ObtenerPlanDescuentoDetalle.
            return Obtener("PLAN_DESCUENTODET", TOP, Where);
        }

        /// <summary>The invoicing days (PLAN_FACTURACION) of a plan of the office.</summary>
        public DataTable ObtenerPlanFacturacion(string oficina, string id_plan)
        {
            DataTable dt = new DataTable("PLAN_FACTURACION");
            // The values are bound as parameters, so any quotes in them are passed as they are.
            this.ComandoSelect = base.CrearComando("SELECT * FROM PLAN_FACTURACION WITH(NOLOCK) WHERE OFICINA = @oficina AND ID_PLAN = @plan", CommandType.Text);
            this.ComandoSelect.Parameters.Add(new SqlParameter("@oficina", oficina));
            this.ComandoSelect.Parameters.Add(new SqlParameter("@plan", id_plan));
            base.Recuperar(dt);
            return dt;
        }
    }
}
