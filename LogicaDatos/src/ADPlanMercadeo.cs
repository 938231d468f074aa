/*
 * Reads and saves marketing plans and every table hung from them, each keyed first by abreviatura
 * and id_plan. Each reader is a single parameterized query through ADParametros.Consultar, and
 * most convert the plan number text to long and share the DelPlan and ConMecanica helpers. Writers
 * tag each table with its name and key columns through Clave and hand it to ADParametros.Guardar.
 * The exception is guardar, which runs its own transaction from ADGenerico, replaces the plan's
 * assignment rows on a modification and writes all tables in a fixed order. New numbers for plans
 * and expense distributions are computed as max plus one before saving.
 */
using System;
using System.Collections.Generic;
using System.Data;
using EasySoft.LogicaDatos;

namespace LogicaDatos
{
    /// <summary>
    /// Plan de Mercadeo: a marketing plan (Plan_Mercadeo, keyed by plan type abbreviation and number) with
    /// its valuation indicators, mechanics, budget by account, sponsorships, distribution by office and cost
    /// centre, assigned lines, classes, segments and articles, expense distribution and invoices. Articles,
    /// classes, offices and suppliers are read from EasyGestionEmpresarial.
    /// </summary>
    public class ADPlanMercadeo : ADGenerico
    {
        /// <summary>
        /// Database and schema prefix placed before the tables read from the other database. It
        /// ends in a dot so a table name can follow directly.
        /// </summary>
        private const string Easy = "EasyGestionEmpresarial.dbo.";

        public ADPlanMercadeo(string aplicacion, string basedatos) : base(aplicacion, basedatos) { }

        /// <summary>
        /// Plans are numbered per company and plan type. If plans 1 to 7 exist for that type the
        /// next is 8, and a type with no plans starts at 1.
        /// </summary>
        public long SacarCodPlanMercadeo(string compania, string abreviatura)
        {
            return ADParametros.Escalar(this, "SELECT ISNULL(MAX(id_plan),0)+1 FROM Plan_Mercadeo WITH(NOLOCK) WHERE compania=@p0 AND abreviatura=@p1", compania, abreviatura);
        }

        public DataTable SacarEstrPlanMercadeo(string abreviatura, string idPlanM)
        {
            // Returns the stored Plan_Mercadeo row for that type and number, read through DelPlan.
            return DelPlan("Plan_Mercadeo", abreviatura, idPlanM);
        }

        /// <summary>
        /// Saves the plan and everything that hangs from it in one transaction. On a modification the
        /// assignments (offices, cost centres, lines, classes, segments, articles) are replaced by the ones
        /// given; the valuation indicators are saved only when esIdVal.
        /// </summary>
        public bool guardar(DataTable dtPlanM, DataTable dtIndValuacion, DataTable dtDetMecanica,
            DataTable dtPresupuesto, DataTable dtAuspicios, DataTable dtOficinas, DataTable dtCCosto,
            DataTable dtLineas, DataTable dtClases, DataTable dtSegmentos, DataTable dtArticulos,
            DataTable dtLabEstr, DataTable dtMontoTP, DataTable dtKardexLab, bool esIdVal, bool esModificacion)
        {
            // The connection is kept in its own variable so the finally block can close it after
            // either a commit or a rollback.
            IDbTransaction transaccion = CrearTransaccion();
            IDbConnection conexion = transaccion.Connection;
            try
            {
                // Every table with a fixed key gets its name and key columns before any command
                // runs. The six assignment tables are not passed to Clave here.
                Clave(dtPlanM, "Plan_Mercadeo", "compania", "abreviatura", "id_plan");
                Clave(dtDetMecanica, "Plan_Mercadeo_DetMecanica", "abreviatura", "id_plan", "secuencial");
                Clave(dtPresupuesto, "Plan_Mercadeo_Presupuesto", "abreviatura", "id_plan", "cuenta");
                Clave(dtAuspicios, "Plan_Mercadeo_Auspicios", "abreviatura", "id_plan", "secuencial");
                Clave(dtIndValuacion, "Plan_Mercadeo_IndValuacion", "abreviatura", "id_plan", "secuencial");
                Clave(dtLabEstr, "Lab_Estrategicos", "num_idproveedor", "anio_vigencia");
                Clave(dtMontoTP, "Monto_Tipo_Plan", "num_idproveedor", "anio_vigencia", "abreviatura");
                Clave(dtKardexLab, "Kardex_Lab", "id_kardex");
                // The two arrays are parallel: asignaciones[i] is replaced in tablas[i].
                DataTable[] asignaciones = { dtOficinas, dtCCosto, dtLineas, dtClases, dtSegmentos, dtArticulos };
                string[] tablas = { "Plan_Mercadeo_Dist_Ofic", "Plan_Mercadeo_CCosto", "Plan_Mercadeo_Lineas", "Plan_Mercadeo_Clases", "Plan_Mercadeo_Segmentos", "Plan_Mercadeo_Articulos" };
                // The first plan row supplies abreviatura and id_plan for the deletes. An empty
                // dtPlanM throws here, inside the try, so nothing is written and false is
                // returned.
                DataRow plan = dtPlanM.Rows[0];
                if (esModificacion)
                    for (int i = 0; i < tablas.Length; i++)
                        if (asignaciones[i] != null)
                        {
                            // On a modification, every stored row of this assignment for the plan
                            // is deleted whatever the given table holds. A null table skips this
                            // step, so its stored rows stay as they are.
                            EjecutarNoQuery(ADParametros.Agregar(CrearComando("DELETE FROM " + tablas[i] + " WHERE abreviatura=@p0 AND id_plan=@p1", CommandType.Text), plan["abreviatura"], plan["id_plan"]));
                            // A table with no name takes the name of the table it was just deleted
                            // from.
                            if (asignaciones[i].TableName.Length == 0) asignaciones[i].TableName = tablas[i];
                            // AcceptChanges drops rows marked Deleted and makes the rest
                            // Unchanged, which SetAdded requires. Every remaining row is then
                            // marked Added and inserted again, so the stored set becomes exactly
                            // the given rows.
                            asignaciones[i].AcceptChanges();
                            foreach (DataRow fila in asignaciones[i].Rows) fila.SetAdded();
                        }
                // The plan row is written first, then the indicators, then the remaining tables in
                // the listed order, with the ledger movements last.
                Grabar(dtPlanM);
                // Indicators are written only when esIdVal is set. Otherwise their table is keyed
                // above but never written.
                if (esIdVal && dtIndValuacion != null) Grabar(dtIndValuacion);
                foreach (DataTable dt in new DataTable[] { dtDetMecanica, dtPresupuesto, dtAuspicios, dtOficinas, dtCCosto, dtLineas, dtClases, dtSegmentos, dtArticulos, dtLabEstr, dtMontoTP, dtKardexLab })
                    if (dt != null) Grabar(dt);
                // Nothing is committed until every table has been written, so a failure in any one
                // of them rolls back all of them.
                transaccion.Commit();
                return true;
            }
            catch (Exception ex)
            {
                // Any exception, including a missing first plan row, ends in a rollback and false.
                // The exception is not rethrown, so the caller only sees false.
                transaccion.Rollback();
                new Exception(ex.Message);
                return false;
            }
            finally
            {
                // Transaccion is cleared before the connection closes, so this object holds no
                // ended transaction for its next call.
                Transaccion = null;
                conexion.Close();
            }
        }

        public bool modificarPresupuesto(DataTable dtPresupuesto)
        {
            // The budget key includes cuenta, so each account appears at most once per plan.
            return ADParametros.Guardar(this, Clave(dtPresupuesto, "Plan_Mercadeo_Presupuesto", "abreviatura", "id_plan", "cuenta"));
        }

        public bool modificarFechaAusp(DataTable dtAuspicios)
        {
            // Sponsorship rows are keyed by plan and secuencial, matching the key used in guardar.
            return ADParametros.Guardar(this, Clave(dtAuspicios, "Plan_Mercadeo_Auspicios", "abreviatura", "id_plan", "secuencial"));
        }

        /// <summary>Deletes the given office and cost-centre rows of the plan, both in one transaction.</summary>
        public bool BorrarCCostoOficinas(DataTable dtOficinas, DataTable dtCCosto)
        {
            // Cost-centre rows are keyed by plan, office and cost centre, and office rows by plan
            // and office.
            Clave(dtOficinas, "Plan_Mercadeo_Dist_Ofic", "abreviatura", "id_plan", "oficina");
            Clave(dtCCosto, "Plan_Mercadeo_CCosto", "abreviatura", "id_plan", "oficina", "ctcosto");
            // Cost-centre rows, which carry the office in their key, are handled and handed to
            // Guardar before the office rows.
            foreach (DataTable dt in new DataTable[] { dtCCosto, dtOficinas })
                if (dt != null)
                {
                    // AcceptChanges first makes every row Unchanged. Delete on an Added row would
                    // remove it from the table, but on an Unchanged row it marks it Deleted, so
                    // every given row becomes a delete by key.
                    dt.AcceptChanges();
                    foreach (DataRow fila in dt.Rows) fila.Delete();
                }
            return ADParametros.Guardar(this, dtCCosto, dtOficinas);
        }

        public bool ActualizarEst(DataTable dtPlanM)
        {
            return ADParametros.Guardar(this, Clave(dtPlanM, "Plan_Mercadeo", "compania", "abreviatura", "id_plan"));
        }

        /// <summary>
        /// Plans whose column contains the text, that start and end within the dates (either may be empty),
        /// of the user (when given); finished plans (estado 'T') only when buscarTerminados is "S".
        /// </summary>
        public DataTable BuscarPlanM(string columna, string buscar, string fechaInic, string fechaFin, string usuario,
            string buscarTerminados)
        {
            // Each optional filter takes the placeholder @pN, where N is the list size at that
            // moment, so the numbers have no gaps. For example, text plus user gives @p0 and @p1.
            List<object> valores = new List<object>();
            // This is a contains match: "ab" becomes "%ab%", and an empty text matches every
            // non-null value of the column.
            valores.Add("%" + buscar + "%");
            // The left join keeps plans whose supplier is not found, with a null nombre_comercial.
            // The column name enters the SQL text through ADParametros.Columna.
            string sql = "SELECT p.*, pr.nombre_comercial FROM Plan_Mercadeo p WITH(NOLOCK) LEFT JOIN " + Easy + "tbl_proveedores pr WITH(NOLOCK) ON pr.numero_idproveedor=p.num_idproveedor " +
                "WHERE p." + ADParametros.Columna(columna) + " LIKE @p0";
            // Convert.ToDateTime reads the text in the current culture and throws on text it
            // cannot parse; the time part is dropped.
            if (!string.IsNullOrEmpty(fechaInic)) { sql += " AND p.fecha_inicio>=@p" + valores.Count; valores.Add(Convert.ToDateTime(fechaInic).Date); }
            // The end bound is the start of the following day, compared with <, so a plan ending
            // at any hour of the fechaFin day is included.
            if (!string.IsNullOrEmpty(fechaFin)) { sql += " AND p.fecha_fin<@p" + valores.Count; valores.Add(Convert.ToDateTime(fechaFin).Date.AddDays(1)); }
            if (!string.IsNullOrEmpty(usuario)) { sql += " AND p.usuario=@p" + valores.Count; valores.Add(usuario); }
            // Only the exact text "S" includes finished plans; null, "s" or "N" leave them out.
            if (buscarTerminados != "S") sql += " AND p.estado<>'T'";
            return ADParametros.Consultar(this, "Plan_Mercadeo", sql + " ORDER BY p.abreviatura, p.id_plan", valores.ToArray());
        }

        /// <summary>The classes that have articles of the company.</summary>
        public DataTable sacarClases(string compania)
        {
            // EXISTS keeps only classes with at least one article of the company, and returns each
            // class once no matter how many articles it has.
            return ADParametros.Consultar(this, "tbl_clases", "SELECT c.clase, c.descripcion FROM " + Easy + "tbl_clases c WITH(NOLOCK) " +
                "WHERE EXISTS(SELECT 1 FROM " + Easy + "tbl_articulos a WITH(NOLOCK) WHERE a.compania=@p0 AND a.clase=c.clase) ORDER BY c.descripcion", compania);
        }

        public DataTable sacarLineas(string compania, string clase)
        {
            // The class filter is @p1 even though it appears first, because placeholders follow
            // the value order, compania then clase.
            return ADParametros.Consultar(this, "tbl_lineas", "SELECT l.clase, l.linea, l.descripcion FROM " + Easy + "tbl_lineas l WITH(NOLOCK) " +
                "WHERE l.clase=@p1 AND EXISTS(SELECT 1 FROM " + Easy + "tbl_articulos a WITH(NOLOCK) WHERE a.compania=@p0 AND a.clase=l.clase AND a.linea=l.linea) ORDER BY l.descripcion", compania, clase);
        }

        public DataTable sacarArticulosLineaClase(string compania, string linea, string clase, string columna,
            string descripcion)
        {
            // linea is converted to text for the comparison, so the argument must equal that text
            // form exactly. The chosen column gets a contains match on descripcion.
            return ADParametros.Consultar(this, "tbl_articulos", "SELECT codigo, descripcion, clase, linea FROM " + Easy + "tbl_articulos WITH(NOLOCK) " +
                "WHERE compania=@p0 AND CONVERT(VARCHAR(10),linea)=@p1 AND clase=@p2 AND " + ADParametros.Columna(columna) + " LIKE @p3 ORDER BY descripcion",
                compania, linea, clase, "%" + descripcion + "%");
        }

        /// <summary>Active offices of the company; each empty filter takes all.</summary>
        public DataTable sacarOficinas(string compania, string sucursal, string provincia, string canton, string strFranquicia)
        {
            // Each filter has the form (@pN='' OR column=@pN), so an empty argument, or a null one
            // turned into "" below, drops that filter. With only provincia given, every branch and
            // canton of that province is returned.
            return ADParametros.Consultar(this, "oficina", "SELECT Compania, Sucursal, Oficina, Nombre, provincia, canton, es_franquicia FROM " + Easy + "Oficina WITH(NOLOCK) " +
                "WHERE estado='A' AND Compania=@p0 AND (@p1='' OR Sucursal=@p1) AND (@p2='' OR provincia=@p2) AND (@p3='' OR canton=@p3) AND (@p4='' OR es_franquicia=@p4) ORDER BY Oficina",
                compania, sucursal ?? "", provincia ?? "", canton ?? "", strFranquicia ?? "");
        }

        public DataTable sacarEstrOficinas()
        {
            // Structure of the office distribution, read through ADParametros.Estructura.
            return Estructura("Plan_Mercadeo_Dist_Ofic");
        }

        public DataTable sacarArticulos(string compania, string columna, string valor)
        {
            return ADParametros.Consultar(this, "tbl_articulos", "SELECT codigo, descripcion, clase, linea FROM " + Easy + "tbl_articulos WITH(NOLOCK) " +
                "WHERE compania=@p0 AND " + ADParametros.Columna(columna) + " LIKE @p1 ORDER BY descripcion", compania, "%" + valor + "%");
        }

        public DataTable sacarEstrDetMecanica(string abreviatura, string idPlanM)
        {
            // All mechanics lines of the plan, through DelPlan.
            return DelPlan("Plan_Mercadeo_DetMecanica", abreviatura, idPlanM);
        }

        /// <summary>The branches of the plan type, with their names.</summary>
        public DataTable sacarSucursalTP(string abreviatura, string compania)
        {
            // The left join keeps branches with no match in VSucursal, with a null Nombre.
            return ADParametros.Consultar(this, "Sucursal_X_Tipo", "SELECT s.*, v.Nombre FROM Sucursal_X_Tipo s WITH(NOLOCK) LEFT JOIN " + Easy + "VSucursal v WITH(NOLOCK) ON v.Sucursal=s.sucursal " +
                "WHERE s.abreviatura=@p0 AND s.compania=@p1 ORDER BY s.sucursal", abreviatura, compania);
        }

        public DataTable sacarEstAsigArt()
        {
            return Estructura("Plan_Mercadeo_Articulos");
        }

        public DataTable sacarTodosDetMecanica()
        {
            // Mechanics lines of all plans, ordered so that each plan's lines sit together in
            // secuencial order.
            return ADParametros.Consultar(this, "Plan_Mercadeo_DetMecanica", "SELECT * FROM Plan_Mercadeo_DetMecanica WITH(NOLOCK) ORDER BY abreviatura, id_plan, secuencial");
        }

        public DataTable SacarTodosPlanMercadeoDetMec(string columna, string buscador)
        {
            // Through ConMecanica, each matching plan gives one row per mechanic line, and plans
            // with no mechanics are left out.
            return ADParametros.Consultar(this, "Plan_Mercadeo", ConMecanica + "WHERE p." + ADParametros.Columna(columna) + " LIKE @p0 ORDER BY p.abreviatura, p.id_plan, d.secuencial", "%" + buscador + "%");
        }

        /// <summary>Plans with their mechanics that are in force some day between the dates.</summary>
        public DataTable SacarPlanMercadeoDetMecFecha(string fechaInic, string fechaFin)
        {
            // This is an overlap test: a plan counts if it starts before the day after fechaFin
            // and ends at or after fechaInic's midnight. So a plan that touches either end day is
            // included. @p1 appears first in the SQL but is the second value.
            return ADParametros.Consultar(this, "Plan_Mercadeo", ConMecanica + "WHERE p.fecha_inicio<@p1 AND p.fecha_fin>=@p0 ORDER BY p.abreviatura, p.id_plan, d.secuencial",
                Convert.ToDateTime(fechaInic).Date, Convert.ToDateTime(fechaFin).Date.AddDays(1));
        }

        public DataTable SacarEstrPre()
        {
            return Estructura("Plan_Mercadeo_Presupuesto");
        }

        public DataTable SacarPresupuesto(string abr, string numPlan)
        {
            // All budget rows of the plan, at most one per account.
            return DelPlan("Plan_Mercadeo_Presupuesto", abr, numPlan);
        }

        public DataTable sacarAuspicios(string abreviatura, string idPlanM)
        {
            return DelPlan("Plan_Mercadeo_Auspicios", abreviatura, idPlanM);
        }

        public DataTable sacarEstrAusp()
        {
            return Estructura("Plan_Mercadeo_Auspicios");
        }

        public DataTable sacarCentrosCosto(string codOficina)
        {
            // Reads the ctcosto table of the easycontabilidad database, filtered by the office
            // code as given.
            return ADParametros.Consultar(this, "ctcosto", "SELECT * FROM easycontabilidad.dbo.ctcosto WITH(NOLOCK) WHERE oficina=@p0 ORDER BY ctcosto", codOficina);
        }

        public DataTable EstrCentrosCosto(string abr, string idPlanM)
        {
            return DelPlan("Plan_Mercadeo_CCosto", abr, idPlanM);
        }

        public DataTable SacarIndValuacion(string abr, string idPlanM)
        {
            return DelPlan("Plan_Mercadeo_IndValuacion", abr, idPlanM);
        }

        /// <summary>The plan's distribution by office, with the office names.</summary>
        public DataTable SacarOffice(string abr, string idPlanM)
        {
            // The left join keeps offices with no name in Oficina. idPlanM must be numeric text,
            // or Convert.ToInt64 throws.
            return ADParametros.Consultar(this, "Plan_Mercadeo_Dist_Ofic", "SELECT d.*, o.Nombre FROM Plan_Mercadeo_Dist_Ofic d WITH(NOLOCK) LEFT JOIN " + Easy + "Oficina o WITH(NOLOCK) ON o.Oficina=d.oficina " +
                "WHERE d.abreviatura=@p0 AND d.id_plan=@p1 ORDER BY d.oficina", abr, Convert.ToInt64(idPlanM));
        }

        /// <summary>The plan's budget against what was spent: totals and their difference.</summary>
        public DataTable TotalCtasPres(string abr, string idPlanM)
        {
            // An aggregate with no GROUP BY always returns one row, and ISNULL turns a plan with
            // no budget rows into zeros. diferencia sums the per-row differences, which skip any
            // row with a null amount. For example, rows (100, 40) and (50, null) give 150, 40 and
            // 60.
            return ADParametros.Consultar(this, "Plan_Mercadeo_Presupuesto", "SELECT ISNULL(SUM(monto_presupuestado),0) AS presupuestado, ISNULL(SUM(monto_ejecutado),0) AS ejecutado, " +
                "ISNULL(SUM(monto_presupuestado-monto_ejecutado),0) AS diferencia FROM Plan_Mercadeo_Presupuesto WITH(NOLOCK) WHERE abreviatura=@p0 AND id_plan=@p1", abr, Convert.ToInt64(idPlanM));
        }

        public DataTable sacarEstrDitrGasto(string Abr, string idPlan)
        {
            return DelPlan("Plan_Mercadeo_DistGasto", Abr, idPlan);
        }

        public DataTable sacarEstrDetGasto(string Abr, string idPlan)
        {
            return DelPlan("Plan_Mercadeo_DetGasto", Abr, idPlan);
        }

        public long SacarCodDistrgasto(string compania, string abreviatura, string IdPlan)
        {
            // Numbering restarts for each company, type and plan, so a plan that already has
            // distributions 1 and 2 gets 3.
            return ADParametros.Escalar(this, "SELECT ISNULL(MAX(id_distgasto),0)+1 FROM Plan_Mercadeo_DistGasto WITH(NOLOCK) WHERE compania=@p0 AND abreviatura=@p1 AND id_plan=@p2",
                compania, abreviatura, Convert.ToInt64(IdPlan));
        }

        public DataTable sacarCCostoBodega(string Abr, string idPlan, string idBodega)
        {
            // All cost-centre rows of the plan tied to the given idbodega.
            return ADParametros.Consultar(this, "Plan_Mercadeo_CCosto", "SELECT * FROM Plan_Mercadeo_CCosto WITH(NOLOCK) WHERE abreviatura=@p0 AND id_plan=@p1 AND idbodega=@p2",
                Abr, Convert.ToInt64(idPlan), idBodega);
        }

        public bool guardarDistGasto(DataTable dtDistgasto, DataTable dtDetGasto)
        {
            // The detail key is the distribution key plus secuencial, so each detail row belongs
            // to one distribution. Distributions are handed to Guardar first.
            return ADParametros.Guardar(this, Clave(dtDistgasto, "Plan_Mercadeo_DistGasto", "compania", "abreviatura", "id_plan", "id_distgasto"),
                Clave(dtDetGasto, "Plan_Mercadeo_DetGasto", "compania", "abreviatura", "id_plan", "id_distgasto", "secuencial"));
        }

        /// <summary>The zones of the active offices, with the provinces in each.</summary>
        public DataTable sacarZonas()
        {
            // DISTINCT applies to the pair, so a province with active offices in two zones appears
            // under both.
            return ADParametros.Consultar(this, "zonas", "SELECT DISTINCT zona, provincia FROM " + Easy + "Oficina WITH(NOLOCK) WHERE estado='A' ORDER BY zona, provincia");
        }

        public DataTable sacarCiudades(string provincia)
        {
            // Cantons come from every office of the province, with no state filter, unlike
            // sacarZonas.
            return ADParametros.Consultar(this, "ciudades", "SELECT DISTINCT canton FROM " + Easy + "Oficina WITH(NOLOCK) WHERE provincia=@p0 ORDER BY canton", provincia);
        }

        public DataTable sacarVLineas(string Abr, string idPlan)
        {
            // The plan's line text is matched against the catalogue line converted to text; a line
            // with no match gets a null description.
            return ADParametros.Consultar(this, "Plan_Mercadeo_Lineas", "SELECT p.clase, p.linea, l.descripcion FROM Plan_Mercadeo_Lineas p WITH(NOLOCK) LEFT JOIN " + Easy + "tbl_lineas l WITH(NOLOCK) " +
                "ON l.clase=p.clase AND CONVERT(VARCHAR(10),l.linea)=p.linea WHERE p.abreviatura=@p0 AND p.id_plan=@p1 ORDER BY p.clase, p.linea", Abr, Convert.ToInt64(idPlan));
        }

        public DataTable sacarVClases(string Abr, string idPlan)
        {
            // The left join keeps classes missing from tbl_clases, with a null descripcion.
            return ADParametros.Consultar(this, "Plan_Mercadeo_Clases", "SELECT p.clase, c.descripcion FROM Plan_Mercadeo_Clases p WITH(NOLOCK) LEFT JOIN " + Easy + "tbl_clases c WITH(NOLOCK) " +
                "ON c.clase=p.clase WHERE p.abreviatura=@p0 AND p.id_plan=@p1 ORDER BY p.clase", Abr, Convert.ToInt64(idPlan));
        }

        public DataTable sacarVSegmentos(string Abr, string idPlan)
        {
            // Only the segment codes are read, with no description join.
            return ADParametros.Consultar(this, "Plan_Mercadeo_Segmentos", "SELECT segmento FROM Plan_Mercadeo_Segmentos WITH(NOLOCK) WHERE abreviatura=@p0 AND id_plan=@p1 ORDER BY segmento",
                Abr, Convert.ToInt64(idPlan));
        }

        public DataTable sacarVArticulos(string Abr, string idPlan)
        {
            // The left join keeps codes missing from tbl_articulos, with a null descripcion.
            return ADParametros.Consultar(this, "Plan_Mercadeo_Articulos", "SELECT p.codigo, a.descripcion FROM Plan_Mercadeo_Articulos p WITH(NOLOCK) LEFT JOIN " + Easy + "tbl_articulos a WITH(NOLOCK) " +
                "ON a.codigo=p.codigo WHERE p.abreviatura=@p0 AND p.id_plan=@p1 ORDER BY p.codigo", Abr, Convert.ToInt64(idPlan));
        }

        /// <summary>The brands that have articles of the company.</summary>
        public DataTable SacarMarcas(string compania)
        {
            // Each brand appears once, and only if the company has at least one article of it.
            return ADParametros.Consultar(this, "tbl_marcas", "SELECT m.idmarca, m.descripcion FROM " + Easy + "tbl_marcas m WITH(NOLOCK) " +
                "WHERE EXISTS(SELECT 1 FROM " + Easy + "tbl_articulos a WITH(NOLOCK) WHERE a.compania=@p0 AND a.idmarca=m.idmarca) ORDER BY m.descripcion", compania);
        }

        public DataTable SacarPlanMercadeoAbr(string abreviatura)
        {
            // All plans of the type, in any state and for any company.
            return ADParametros.Consultar(this, "Plan_Mercadeo", "SELECT * FROM Plan_Mercadeo WITH(NOLOCK) WHERE abreviatura=@p0 ORDER BY id_plan", abreviatura);
        }

        /// <summary>The type's plans in force (estado 'A') with their mechanics.</summary>
        public DataTable SacarPlanMercadeoAutMec(string abreviatura)
        {
            // Only plans in state 'A' are returned, and ConMecanica also drops plans with no
            // mechanics.
            return ADParametros.Consultar(this, "Plan_Mercadeo", ConMecanica + "WHERE p.abreviatura=@p0 AND p.estado='A' ORDER BY p.id_plan, d.secuencial", abreviatura);
        }

        /// <summary>The plan's invoices (all when numFact is empty).</summary>
        public DataTable SacarFacturasPlan(string abreviatura, string numPlan, string numFact)
        {
            // A numFact of "" or null makes (''='' OR …) true, so every invoice of the plan is
            // returned.
            return ADParametros.Consultar(this, "Plan_Mercadeo_Facturas", "SELECT * FROM Plan_Mercadeo_Facturas WITH(NOLOCK) WHERE abreviatura=@p0 AND id_plan=@p1 AND (@p2='' OR num_factura=@p2) ORDER BY num_factura",
                abreviatura, Convert.ToInt64(numPlan), numFact ?? "");
        }

        /// <summary>The plan's invoices as shown: supplier name and the total of their lines.</summary>
        public DataTable MostrarFacturas(string abreviatura, string numPlan, string numFact)
        {
            // total_detalle is the sum of the invoice's lines, or 0 when it has none, so it can be
            // checked against the header valor.
            return ADParametros.Consultar(this, "Plan_Mercadeo_Facturas", "SELECT f.num_factura, f.fecha_factura, f.num_idproveedor, pr.nombre_comercial, f.valor, " +
                "(SELECT ISNULL(SUM(d.valor),0) FROM Plan_Mercadeo_FacturasDet d WITH(NOLOCK) WHERE d.abreviatura=f.abreviatura AND d.id_plan=f.id_plan AND d.num_factura=f.num_factura) AS total_detalle " +
                "FROM Plan_Mercadeo_Facturas f WITH(NOLOCK) LEFT JOIN " + Easy + "tbl_proveedores pr WITH(NOLOCK) ON pr.numero_idproveedor=f.num_idproveedor " +
                "WHERE f.abreviatura=@p0 AND f.id_plan=@p1 AND (@p2='' OR f.num_factura=@p2) ORDER BY f.num_factura", abreviatura, Convert.ToInt64(numPlan), numFact ?? "");
        }

        public DataTable SacarDetallesFacturasPlan(string abreviatura, string numPlan, string numFact)
        {
            return ADParametros.Consultar(this, "Plan_Mercadeo_FacturasDet", "SELECT * FROM Plan_Mercadeo_FacturasDet WITH(NOLOCK) WHERE abreviatura=@p0 AND id_plan=@p1 AND (@p2='' OR num_factura=@p2) ORDER BY num_factura, secuencial",
                abreviatura, Convert.ToInt64(numPlan), numFact ?? "");
        }

        /// <summary>A supplier's invoice by number and issue date, from the accounting system (LISA).</summary>
        public DataTable SacarFacturasLisa(string numFactura, string fechaFact)
        {
            // The supplier id is the three trimmed parts joined together. The issue date is
            // matched over the whole day, from its midnight to the next.
            return ADParametros.Consultar(this, "[Facturas - Cabeceras]", "SELECT f.GcFacFol AS num_factura, f.GcFacFecEm AS fecha_factura, " +
                "LTRIM(RTRIM(f.MbAuxRut))+LTRIM(RTRIM(f.MbAuxRdv))+LTRIM(RTRIM(f.MbAuxRex)) AS num_idproveedor, f.GcFacTot AS valor " +
                "FROM [LISA].Torrarex.dbo.[Facturas - Cabeceras] f WITH(NOLOCK) WHERE f.GcFacFol=@p0 AND f.GcFacFecEm>=@p1 AND f.GcFacFecEm<@p2",
                numFactura, Convert.ToDateTime(fechaFact).Date, Convert.ToDateTime(fechaFact).Date.AddDays(1));
        }

        public bool guardarFacturas(DataTable dtFacturas, DataTable dtDetalles)
        {
            // Headers are handed to Guardar first, then lines keyed by invoice and secuencial.
            return ADParametros.Guardar(this, Clave(dtFacturas, "Plan_Mercadeo_Facturas", "abreviatura", "id_plan", "num_factura"),
                Clave(dtDetalles, "Plan_Mercadeo_FacturasDet", "abreviatura", "id_plan", "num_factura", "secuencial"));
        }

        /// <summary>Deletes the given invoices and their lines (lines first) in one transaction.</summary>
        public bool borrarFacturas(DataTable dtFacturas, DataTable dtDetalles)
        {
            Clave(dtFacturas, "Plan_Mercadeo_Facturas", "abreviatura", "id_plan", "num_factura");
            Clave(dtDetalles, "Plan_Mercadeo_FacturasDet", "abreviatura", "id_plan", "num_factura", "secuencial");
            // Lines are handled before their headers. AcceptChanges followed by Delete marks every
            // given row Deleted, as in BorrarCCostoOficinas.
            foreach (DataTable dt in new DataTable[] { dtDetalles, dtFacturas })
                if (dt != null)
                {
                    dt.AcceptChanges();
                    foreach (DataRow fila in dt.Rows) fila.Delete();
                }
            return ADParametros.Guardar(this, dtDetalles, dtFacturas);
        }

        /// <summary>
        /// Shared start of the queries that include mechanics. The inner join gives one row per
        /// mechanic line, and the mechanic's monto is renamed monto_mecanica. It ends in a space so
        /// a WHERE clause can follow.
        /// </summary>
        private const string ConMecanica = "SELECT p.*, d.secuencial, d.mecanica, d.cantidad, d.monto AS monto_mecanica FROM Plan_Mercadeo p WITH(NOLOCK) " +
            "INNER JOIN Plan_Mercadeo_DetMecanica d WITH(NOLOCK) ON d.abreviatura=p.abreviatura AND d.id_plan=p.id_plan ";

        private DataTable DelPlan(string tabla, string abreviatura, string idPlan)
        {
            // Only literal table names reach this helper in this class. A null idPlan converts to
            // 0, while non-numeric text throws FormatException.
            return ADParametros.Consultar(this, tabla, "SELECT * FROM " + tabla + " WITH(NOLOCK) WHERE abreviatura=@p0 AND id_plan=@p1", abreviatura, Convert.ToInt64(idPlan));
        }

        private DataTable Estructura(string tabla)
        {
            return ADParametros.Estructura(this, tabla);
        }

        /// <summary>
        /// Returns whatever ADParametros.Clave returns, so it can be nested inside a Guardar call,
        /// as in modificarPresupuesto.
        /// </summary>
        private static DataTable Clave(DataTable dt, string tabla, params string[] columnas)
        {
            return ADParametros.Clave(dt, tabla, columnas);
        }
    }
}
