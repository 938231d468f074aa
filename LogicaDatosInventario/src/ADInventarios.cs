/*
 * Reads and saves pharmacy inventory data: the article master and its catalogs, stock seedings,
 * special and general parametrisations, stock and sales figures for replenishment, punctual
 * orders, and offices and warehouses. Every query goes through ADParametros.Consultar or Escalar,
 * with values bound positionally as @p0, @p1. Lists of codes go through ADParametros.Lista, whose
 * placeholders follow whatever valores already holds, so fixed parameters are added first. Saving
 * runs through the private Guardar, which keys each table by its TableName from claves. Callers or
 * the guardar* wrappers must set TableName before saving.
 */
using System;
using System.Collections.Generic;
using System.Data;
using EasySoft.LogicaDatos;

namespace LogicaDatosInventario
{
    /// <summary>
    /// Inventory administration on EasyGestionEmpresarial: the items master and its catalogs (brands,
    /// families, concentrations, packaging, units, presentations, classes and lines, levels, barcodes,
    /// psychotropics), the seeding of a pharmacy's stock (tbl_Inventario_Siembra and its articles) and the
    /// special parametrisations by article and pharmacy, the general parametrisation with its replenishment
    /// days, stock, sales by period, orders in transit and punctual orders (tbl_ordencompra 'TM'/'TA'),
    /// and the pharmacies, offices and zones.
    /// </summary>
    public class ADInventarios : ADGenerico
    {
        public ADInventarios(string aplicacion, string basedatos) : base(aplicacion, basedatos) { }

        #region Catalogos del maestro de articulos

        /// <summary>The catalog table that each kind of Grabar saves to (any other kind names its table).</summary>
        private static readonly Dictionary<string, string> tablas = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
        {
            { "marca", "tbl_marcas" }, { "familia", "tbl_familias" }, { "concentracion", "tbl_concentracion" },
            { "empaque", "tbl_empaques" }, { "unidadmedida", "tbl_unidadmedida" }, { "presentacion", "tbl_presentacion" },
            { "clase", "tbl_clases" }, { "linea", "tbl_lineas" }, { "nivel", "tbl_nivel" }
        };

        /// <summary>
        /// Key columns for every table that Guardar can save, looked up by TableName ignoring case.
        /// A table missing from this dictionary is passed to ADParametros.Guardar without Clave.
        /// Some keys are composite: tbl_lineas uses clase and linea together, so one linea can
        /// exist under two classes, and tbl_dias_reposicion uses four columns. Tables outside
        /// tablas can still be reached through guardar with the table name as tipo.
        /// </summary>
        private static readonly Dictionary<string, string[]> claves = new Dictionary<string, string[]>(StringComparer.OrdinalIgnoreCase)
        {
            { "tbl_marcas", new[] { "idmarca" } }, { "tbl_familias", new[] { "idfamilia" } }, { "tbl_concentracion", new[] { "idconcentracion" } },
            { "tbl_empaques", new[] { "idempaque" } }, { "tbl_unidadmedida", new[] { "idunidadmedida" } }, { "tbl_presentacion", new[] { "idpresentacion" } },
            { "tbl_clases", new[] { "clase" } }, { "tbl_lineas", new[] { "clase", "linea" } }, { "tbl_nivel", new[] { "cod_nivel" } },
            { "tbl_articulos", new[] { "compania", "codigo" } }, { "tbl_articulos_codigosbarra", new[] { "codigo", "codigo_barra" } },
            { "tbl_articulos_psicotropicos", new[] { "codigo" } }, { "tbl_Inventario_Siembra", new[] { "id_siembra", "Compania", "idbodega" } },
            { "tbl_articulos_inventario_siembra", new[] { "id_siembra", "Compania", "idbodega", "codigo" } },
            { "tbl_parametrizacion_especial", new[] { "id_param" } }, { "tbl_parametrizacion_especial_detalle", new[] { "id_param", "idbodega", "codigo" } },
            { "tbl_parametrizacion_general", new[] { "id_param", "compania", "sucursal" } }, { "tbl_dias_reposicion", new[] { "id_param", "compania", "idbodega", "dia" } }
        };

        /// <summary>
        /// top and where go to Lista as raw SQL text; Lista shows how each is placed.
        /// </summary>
        public DataTable SacarMarcas(String top, String where) { return Lista("tbl_marcas", top, where); }

        public DataTable SacarConcentracion(String top, String where) { return Lista("tbl_concentracion", top, where); }

        public DataTable SacarFamilias(String top, String where) { return Lista("tbl_familias", top, where); }

        public DataTable SacarEmpaques(String top, String where) { return Lista("tbl_empaques", top, where); }

        public DataTable SacarUnidadMedidas(String top, String where) { return Lista("tbl_unidadmedida", top, where); }

        public DataTable SacarPresentacion(String top, String where) { return Lista("tbl_presentacion", top, where); }

        /// <summary>
        /// The ...1 variants return only rows with estado 'A'. They sort by descripcion, except
        /// tbl_unidadmedida, which sorts by its unidadmedida column.
        /// </summary>
        public DataTable SacarMarcas1() { return Activos("tbl_marcas", "descripcion"); }

        /// <summary>All the brands, inactive ones too.</summary>
        public DataTable SacarMarcas2()
        {
            return ADParametros.Consultar(this, "tbl_marcas", "SELECT * FROM tbl_marcas WITH(NOLOCK) ORDER BY idmarca");
        }

        public DataTable SacarFamilias1() { return Activos("tbl_familias", "descripcion"); }

        public DataTable SacarConcentracion1() { return Activos("tbl_concentracion", "descripcion"); }

        public DataTable SacarEmpaques1() { return Activos("tbl_empaques", "descripcion"); }

        public DataTable SacarUnidadMedidas1() { return Activos("tbl_unidadmedida", "unidadmedida"); }

        public DataTable SacarPresentacion1() { return Activos("tbl_presentacion", "descripcion"); }

        /// <summary>
        /// PorId converts id with Convert.ToInt32, so a non-numeric id throws before any query
        /// runs. SacarUnidadMedida further down binds the id as the string instead.
        /// </summary>
        public DataTable SacarMarca(String id) { return PorId("tbl_marcas", "idmarca", id); }

        public DataTable SacarConcentracion(String id) { return PorId("tbl_concentracion", "idconcentracion", id); }

        public DataTable SacarFamilia(String id) { return PorId("tbl_familias", "idfamilia", id); }

        public DataTable SacarEmpaque(String id) { return PorId("tbl_empaques", "idempaque", id); }

        public DataTable SacarUnidadMedida(String id) { return ADParametros.Consultar(this, "tbl_unidadmedida", "SELECT * FROM tbl_unidadmedida WITH(NOLOCK) WHERE idunidadmedida=@p0", id); }

        public DataTable SacarPresentacion(String id) { return PorId("tbl_presentacion", "idpresentacion", id); }

        /// <summary>
        /// Next ids are MAX+1 of the id column converted to INT, worked out at read time: ids 1, 2
        /// and 7 give 8, and an empty table gives 1.
        /// </summary>
        public int sacarUltimoIdMarca() { return UltimoId("tbl_marcas", "idmarca"); }

        public int sacarUltimoIdFamilia() { return UltimoId("tbl_familias", "idfamilia"); }

        public int sacarUltimoIdempaque() { return UltimoId("tbl_empaques", "idempaque"); }

        public int sacarUltimoIdunidadmedida() { return UltimoId("tbl_unidadmedida", "idunidadmedida"); }

        public int sacarUltimoIdpresentacion() { return UltimoId("tbl_presentacion", "idpresentacion"); }

        /// <summary>Saves a catalog's rows; tipo is its kind (marca, familia, ...) or the table's name.</summary>
        public bool guardar(DataTable dtCatalogo, String tipo)
        {
            string tabla;
            // Kinds are matched ignoring case, so "Marca" saves to tbl_marcas. An unknown kind is
            // taken as the table name itself, which Guardar keys only if claves lists it.
            if (!tablas.TryGetValue(tipo, out tabla)) tabla = tipo;
            // Guardar finds the key columns by TableName, so the name must be set before the call.
            // The caller's DataTable keeps the new name afterwards.
            dtCatalogo.TableName = tabla;
            return Guardar(dtCatalogo);
        }

        public int sacarUltimoIdClase()
        {
            // clase is converted to INT before MAX so the result is numeric. With classes '1', '2'
            // and '10' this gives 11, whereas a text MAX would pick '2'.
            return (int)ADParametros.Escalar(this, "SELECT ISNULL(MAX(CONVERT(INT,clase)),0)+1 FROM tbl_clases WITH(NOLOCK)");
        }

        /// <summary>The classes whose description and code contain the texts.</summary>
        public DataTable SacarClases(string descrip, String clase)
        {
            // Both texts are wrapped in %, so an empty text matches any non-null value in its
            // column.
            return ADParametros.Consultar(this, "tbl_clases", "SELECT clase, descripcion FROM tbl_clases WITH(NOLOCK) WHERE descripcion LIKE @p0 AND clase LIKE @p1 ORDER BY descripcion",
                "%" + descrip + "%", "%" + clase + "%");
        }

        public DataTable SacarClases()
        {
            return ADParametros.Consultar(this, "tbl_clases", "SELECT clase, descripcion FROM tbl_clases WITH(NOLOCK) ORDER BY descripcion");
        }

        public DataTable SacarLineas(String clase)
        {
            return ADParametros.Consultar(this, "tbl_lineas", "SELECT clase, linea, descripcion FROM tbl_lineas WITH(NOLOCK) WHERE clase=@p0 ORDER BY descripcion", clase);
        }

        /// <summary>The classes of the list ("a,b" or "a','b").</summary>
        public DataTable Saca_clases(String clases)
        {
            List<object> valores = new List<object>();
            // The SQL text argument is evaluated before valores.ToArray(), so Lista has already
            // filled valores when the array is made. valores starts empty, so the classes are
            // bound from @p0.
            return ADParametros.Consultar(this, "tbl_clases", "SELECT clase, descripcion FROM tbl_clases WITH(NOLOCK) WHERE clase IN (" + ADParametros.Lista(valores, clases) + ") ORDER BY clase",
                valores.ToArray());
        }

        /// <summary>The class and line of the article, with their descriptions.</summary>
        public DataTable Saca_clase_Articulo(String codigo)
        {
            // The LEFT JOINs keep the article even when its class or line has no catalog row. The
            // line is joined on both clase and linea because tbl_lineas is keyed by that pair.
            return ADParametros.Consultar(this, "tbl_clases", "SELECT a.codigo, a.clase, c.descripcion AS desc_clase, a.linea, l.descripcion AS desc_linea FROM tbl_articulos a WITH(NOLOCK) " +
                "LEFT JOIN tbl_clases c WITH(NOLOCK) ON c.clase=a.clase LEFT JOIN tbl_lineas l WITH(NOLOCK) ON l.clase=a.clase AND l.linea=a.linea WHERE a.codigo=@p0", codigo);
        }

        /// <summary>A new class and its lines in one transaction.</summary>
        public bool guardarNuevoclase(DataTable dtclase, DataTable dtlinea)
        {
            // Naming the tables lets Guardar key tbl_clases by clase and tbl_lineas by clase and
            // linea. The class table is passed ahead of its lines.
            dtclase.TableName = "tbl_clases";
            dtlinea.TableName = "tbl_lineas";
            return Guardar(dtclase, dtlinea);
        }

        #endregion

        #region Niveles

        /// <summary>The levels under the parent whose description contains the text.</summary>
        public DataTable sacarDescripcionNivelPadre(string codpadre, string descr)
        {
            // codpadre is converted with Convert.ToInt32, so a non-numeric value throws before the
            // query runs; descr is wrapped in % to match anywhere.
            return ADParametros.Consultar(this, "tbl_nivel", "SELECT * FROM tbl_nivel WITH(NOLOCK) WHERE cod_Padre=@p0 AND descripcion LIKE @p1 ORDER BY cod_nivel", Convert.ToInt32(codpadre), "%" + descr + "%");
        }

        /// <summary>The levels of the depth whose description contains the text.</summary>
        public DataTable sacarDescripcionNivel(string profun, string descr)
        {
            // profun is converted the same way; an empty descr becomes "%%" and keeps every level
            // of that depth that has a description.
            return ADParametros.Consultar(this, "tbl_nivel", "SELECT * FROM tbl_nivel WITH(NOLOCK) WHERE profundidad=@p0 AND descripcion LIKE @p1 ORDER BY cod_nivel", Convert.ToInt32(profun), "%" + descr + "%");
        }

        public DataTable SacarNivel(String cod)
        {
            return ADParametros.Consultar(this, "tbl_nivel", "SELECT * FROM tbl_nivel WITH(NOLOCK) WHERE cod_nivel=@p0", Convert.ToInt32(cod));
        }

        public DataTable SacarNiveles()
        {
            return ADParametros.Consultar(this, "tbl_nivel", "SELECT * FROM tbl_nivel WITH(NOLOCK) ORDER BY profundidad, cod_nivel");
        }

        public bool VerificarNivel(String codigo)
        {
            // Counts rows with that code and returns true for one or more.
            return ADParametros.Escalar(this, "SELECT COUNT(*) FROM tbl_nivel WITH(NOLOCK) WHERE cod_nivel=@p0", Convert.ToInt32(codigo)) > 0;
        }

        /// <summary>The deepest level there is.</summary>
        public int MaximoNivel()
        {
            // ISNULL makes this 0 when there are no levels at all.
            return (int)ADParametros.Escalar(this, "SELECT ISNULL(MAX(profundidad),0) FROM tbl_nivel WITH(NOLOCK)");
        }

        /// <summary>The articles with a level whose description and code contain the texts, of the brand and line (empty: all).</summary>
        public DataTable SacarArticulosNivel(String descrip, String codigo, String lab, String lin)
        {
            // The brand and line are compared as text after CONVERT(VARCHAR(10)). An empty or null
            // lab or lin switches its test off through @p2='' or @p3=''. ISNULL(cod_nivel,0)<>0
            // treats a null level as no level.
            return ADParametros.Consultar(this, "tbl_articulos", Articulos + "WHERE ISNULL(a.cod_nivel,0)<>0 AND a.descripcion LIKE @p0 AND a.codigo LIKE @p1 AND (@p2='' OR CONVERT(VARCHAR(10),a.idmarca)=@p2) " +
                "AND (@p3='' OR CONVERT(VARCHAR(10),a.linea)=@p3) ORDER BY a.descripcion", "%" + descrip + "%", "%" + codigo + "%", lab ?? "", lin ?? "");
        }

        /// <summary>The articles of the level.</summary>
        public DataTable SacarArticulosNivel(String codigo)
        {
            return ADParametros.Consultar(this, "tbl_articulos", Articulos + "WHERE a.cod_nivel=@p0 ORDER BY a.descripcion", Convert.ToInt32(codigo));
        }

        #endregion

        #region Articulos

        /// <summary>Articles with the names of their brand, class and line.</summary>
        private const string Articulos = "SELECT a.compania, a.codigo, a.descripcion, a.clase, a.linea, a.idmarca, m.descripcion AS nombre_marca, a.cod_nivel, a.es_generico, a.es_psicotropico, a.valor_pos " +
            "FROM tbl_articulos a WITH(NOLOCK) LEFT JOIN tbl_marcas m WITH(NOLOCK) ON m.idmarca=a.idmarca ";

        public DataTable SacarArticulos_clase_linea(String clase, String linea)
        {
            // linea is matched as text through CONVERT, so the caller passes it as a string such
            // as "3".
            return ADParametros.Consultar(this, "tbl_articulos", Articulos + "WHERE a.clase=@p0 AND CONVERT(VARCHAR(10),a.linea)=@p1 ORDER BY a.descripcion", clase, linea);
        }

        /// <summary>The article with the names of all its catalogs.</summary>
        public DataTable ProductosMaster(string codigo)
        {
            // Every catalog is LEFT JOINed, so an article with a missing or unknown catalog id
            // still returns, with that name null. a.* brings all stored columns ahead of the
            // names.
            return ADParametros.Consultar(this, "tbl_articulos", "SELECT a.*, m.descripcion AS nombre_marca, f.descripcion AS nombre_familia, co.descripcion AS nombre_concentracion, e.descripcion AS nombre_empaque, " +
                "u.unidadmedida AS nombre_unidadmedida, p.descripcion AS nombre_presentacion, c.descripcion AS nombre_clase FROM tbl_articulos a WITH(NOLOCK) " +
                "LEFT JOIN tbl_marcas m WITH(NOLOCK) ON m.idmarca=a.idmarca LEFT JOIN tbl_familias f WITH(NOLOCK) ON f.idfamilia=a.idfamilia " +
                "LEFT JOIN tbl_concentracion co WITH(NOLOCK) ON co.idconcentracion=a.idconcentracion LEFT JOIN tbl_empaques e WITH(NOLOCK) ON e.idempaque=a.idempaque " +
                "LEFT JOIN tbl_unidadmedida u WITH(NOLOCK) ON u.idunidadmedida=a.idunidadmedida LEFT JOIN tbl_presentacion p WITH(NOLOCK) ON p.idpresentacion=a.idpresentacion " +
                "LEFT JOIN tbl_clases c WITH(NOLOCK) ON c.clase=a.clase WHERE a.codigo=@p0", codigo);
        }

        /// <summary>The article's row as it is stored (no rows, but its columns, when it does not exist).</summary>
        public DataTable SacarArticuloEstructura(String codigo)
        {
            return ADParametros.Consultar(this, "tbl_articulos", "SELECT * FROM tbl_articulos WITH(NOLOCK) WHERE codigo=@p0", codigo);
        }

        /// <summary>The articles whose code or description contains the text.</summary>
        public DataTable sacardatosArticulos(String cadena)
        {
            // @p0 is used twice, against the code and against the description, so one bound value
            // serves both.
            return ADParametros.Consultar(this, "tbl_articulos", Articulos + "WHERE a.codigo LIKE @p0 OR a.descripcion LIKE @p0 ORDER BY a.descripcion", "%" + cadena + "%");
        }

        /// <summary>The articles of the list ("a,b" or "a','b").</summary>
        public DataTable Saca_Articulos_Rango(String codigos)
        {
            List<object> valores = new List<object>();
            // valores starts empty, so the listed codes take @p0 onward.
            return ADParametros.Consultar(this, "tbl_articulos", Articulos + "WHERE a.codigo IN (" + ADParametros.Lista(valores, codigos) + ") ORDER BY a.codigo", valores.ToArray());
        }

        /// <summary>The articles of the list with their stock in the warehouse.</summary>
        public DataTable Saca_Articulos_Rango1(string idbodega, string codigos)
        {
            List<object> valores = new List<object>();
            // idbodega goes in before Lista so it stays @p0 and the codes follow from @p1. The
            // LEFT JOIN gives 0 existencias and reservados for articles the warehouse has no row
            // for.
            valores.Add(idbodega);
            return ADParametros.Consultar(this, "tbl_articulos", "SELECT a.codigo, a.descripcion, a.valor_pos, ISNULL(b.existencias,0) AS existencias, ISNULL(b.reservados,0) AS reservados " +
                "FROM tbl_articulos a WITH(NOLOCK) LEFT JOIN tbl_bodegaproducto b WITH(NOLOCK) ON b.codigo=a.codigo AND b.idbodega=@p0 " +
                "WHERE a.codigo IN (" + ADParametros.Lista(valores, codigos) + ") ORDER BY a.codigo", valores.ToArray());
        }

        /// <summary>
        /// The articles whose description and code contain the texts, generic or not (gen 'S'/'N', empty:
        /// both), of the brand and line (empty: all), less those of the list codigono.
        /// </summary>
        public DataTable Saca_Articulos(String descripcion, String codigo, String gen, String codigono, String lab, String lin)
        {
            // Filtros fills @p0 to @p3 and gen becomes @p4, so codigono's codes follow from @p5.
            List<object> valores = Filtros(descripcion, codigo, lab, lin);
            valores.Add(gen ?? "");
            // An empty or null gen switches the generic test off. The codes in codigono are left
            // out through NOT IN.
            return ADParametros.Consultar(this, "tbl_articulos", Articulos + FiltroArticulos + "AND (@p4='' OR a.es_generico=@p4) AND a.codigo NOT IN (" + ADParametros.Lista(valores, codigono) + ") " +
                "ORDER BY a.descripcion", valores.ToArray());
        }

        /// <summary>As Saca_Articulos, the articles that have no level yet.</summary>
        public DataTable Saca_Articulos_Sin_Asig(String descripcion, String codigo, String codigono, String lab, String lin)
        {
            // No gen is added here, so codigono's codes start at @p4. ISNULL(cod_nivel,0)=0 counts
            // a null level as unassigned.
            List<object> valores = Filtros(descripcion, codigo, lab, lin);
            return ADParametros.Consultar(this, "tbl_articulos", Articulos + FiltroArticulos + "AND ISNULL(a.cod_nivel,0)=0 AND a.codigo NOT IN (" + ADParametros.Lista(valores, codigono) + ") " +
                "ORDER BY a.descripcion", valores.ToArray());
        }

        /// <summary>As Saca_Articulos, the articles that the warehouse does not carry yet.</summary>
        public DataTable Saca_Articulos_Sin_Asig_Bodega(string descripcion, string codigo, string codigono, string lab, string lin, string bodega)
        {
            List<object> valores = Filtros(descripcion, codigo, lab, lin);
            // bodega must be @p4 for the NOT EXISTS test, so it is added before Lista. An article
            // with any tbl_bodegaproducto row in that warehouse is left out, whatever that row's
            // estado.
            valores.Add(bodega);
            return ADParametros.Consultar(this, "tbl_articulos", Articulos + FiltroArticulos + "AND NOT EXISTS(SELECT 1 FROM tbl_bodegaproducto b WITH(NOLOCK) WHERE b.codigo=a.codigo AND b.idbodega=@p4) " +
                "AND a.codigo NOT IN (" + ADParametros.Lista(valores, codigono) + ") ORDER BY a.descripcion", valores.ToArray());
        }

        private const string FiltroArticulos = "WHERE a.descripcion LIKE @p0 AND a.codigo LIKE @p1 AND (@p2='' OR CONVERT(VARCHAR(10),a.idmarca)=@p2) AND (@p3='' OR CONVERT(VARCHAR(10),a.linea)=@p3) ";

        private static List<object> Filtros(string descripcion, string codigo, string lab, string lin)
        {
            // A null lab or lin becomes "", which the filter reads as no condition. A null
            // descripcion or codigo concatenates as empty, giving "%%".
            return new List<object> { "%" + descripcion + "%", "%" + codigo + "%", lab ?? "", lin ?? "" };
        }

        /// <summary>The next article code.</summary>
        public String sacarUltimoCodigo()
        {
            // CONVERT(BIGINT) makes MAX numeric: codes '99' and '100' give 101, whereas a text MAX
            // would pick '99'. The result is returned as text.
            return ADParametros.Escalar(this, "SELECT ISNULL(MAX(CONVERT(BIGINT,codigo)),0)+1 FROM tbl_articulos WITH(NOLOCK)").ToString();
        }

        /// <summary>True when an article already has the description.</summary>
        public bool verificarDescripcion(String desc)
        {
            // This is exact equality, not LIKE, so a description that merely contains the text
            // does not count.
            return ADParametros.Escalar(this, "SELECT COUNT(*) FROM tbl_articulos WITH(NOLOCK) WHERE descripcion=@p0", desc) > 0;
        }

        /// <summary>True when the barcode already belongs to an article.</summary>
        public bool verificarCodigoBarras(String barra)
        {
            return ADParametros.Escalar(this, "SELECT COUNT(*) FROM tbl_articulos_codigosbarra WITH(NOLOCK) WHERE codigo_barra=@p0", barra) > 0;
        }

        public DataTable sacarcodigoBarras(String codigo)
        {
            // Rows with the highest es_principal come first.
            return ADParametros.Consultar(this, "tbl_articulos_codigosbarra", "SELECT * FROM tbl_articulos_codigosbarra WITH(NOLOCK) WHERE codigo=@p0 ORDER BY es_principal DESC", codigo);
        }

        /// <summary>The next psychotropic register number.</summary>
        public String sacarUltimoCodigoPsicotropico()
        {
            // codigo_psicotropico is not converted before MAX, so the maximum follows the column's
            // stored type.
            return ADParametros.Escalar(this, "SELECT ISNULL(MAX(codigo_psicotropico),0)+1 FROM tbl_articulos_psicotropicos WITH(NOLOCK)").ToString();
        }

        public DataTable sacararticulosPsicotropicos(String codigo)
        {
            return ADParametros.Consultar(this, "tbl_articulos_psicotropicos", "SELECT * FROM tbl_articulos_psicotropicos WITH(NOLOCK) WHERE codigo=@p0", codigo);
        }

        /// <summary>A new article with its barcodes and psychotropic register in one transaction.</summary>
        public bool guardarNuevoarticulo(DataTable dtArticulo, DataTable codigobarras, DataTable psicotropico)
        {
            dtArticulo.TableName = "tbl_articulos";
            // Only the article table is required. A null barcode or psychotropic table stays null
            // and is passed on as such, and Guardar skips it when keying.
            if (codigobarras != null) codigobarras.TableName = "tbl_articulos_codigosbarra";
            if (psicotropico != null) psicotropico.TableName = "tbl_articulos_psicotropicos";
            return Guardar(dtArticulo, codigobarras, psicotropico);
        }

        /// <summary>The suppliers whose name and id contain the texts.</summary>
        public DataTable SacarProveedores(String desc, String cod)
        {
            return ADParametros.Consultar(this, "tbl_proveedores", "SELECT tipo_idproveedor, numero_idproveedor, nombre_razon, nombre_comercial FROM tbl_proveedores WITH(NOLOCK) " +
                "WHERE nombre_comercial LIKE @p0 AND numero_idproveedor LIKE @p1 ORDER BY nombre_comercial", "%" + desc + "%", "%" + cod + "%");
        }

        public String sacarTipoIdProveedor(String cod)
        {
            DataTable dt = ADParametros.Consultar(this, "tbl_proveedores", "SELECT tipo_idproveedor FROM tbl_proveedores WITH(NOLOCK) WHERE numero_idproveedor=@p0", cod);
            // Returns an empty string, not null, when no supplier has the number; when several
            // match, the first row returned wins.
            return dt == null || dt.Rows.Count == 0 ? "" : dt.Rows[0][0].ToString();
        }

        #endregion

        #region Siembra y parametrizacion especial

        /// <summary>The seedings (tipo 'S') in force.</summary>
        public DataTable SacarInvIniSiem()
        {
            // A seeding has one row per pharmacy (its key includes idbodega), and DISTINCT folds
            // them into one line per seeding.
            return ADParametros.Consultar(this, "tbl_Inventario_Siembra", "SELECT DISTINCT id_siembra, descripcion, Fecha_desde, Fecha_hasta FROM tbl_Inventario_Siembra WITH(NOLOCK) " +
                "WHERE tipo='S' AND estado='A' ORDER BY id_siembra");
        }

        public DataTable SacarInventarioSiembra(String cod, String tipo)
        {
            // cod is converted with Convert.ToInt64, so a non-numeric value throws before the
            // query runs.
            return ADParametros.Consultar(this, "tbl_Inventario_Siembra", "SELECT * FROM tbl_Inventario_Siembra WITH(NOLOCK) WHERE id_siembra=@p0 AND tipo=@p1", Convert.ToInt64(cod), tipo);
        }

        public string sacarUltimoIdInvSiemb()
        {
            // MAX+1 is taken over every seeding whatever its tipo, so one numbering covers all
            // tipos.
            return ADParametros.Escalar(this, "SELECT ISNULL(MAX(id_siembra),0)+1 FROM tbl_Inventario_Siembra WITH(NOLOCK)").ToString();
        }

        public String sacarUltimoIdSI()
        {
            // Gives the same number as sacarUltimoIdInvSiemb; both names read the one sequence.
            return sacarUltimoIdInvSiemb();
        }

        public DataTable SacarArticulosInventarioSiembra(String id)
        {
            return ADParametros.Consultar(this, "tbl_articulos_inventario_siembra", "SELECT * FROM tbl_articulos_inventario_siembra WITH(NOLOCK) WHERE id_siembra=@p0 ORDER BY idbodega, codigo",
                Convert.ToInt64(id));
        }

        /// <summary>The seedings whose description contains the text.</summary>
        public DataTable Siembra(String desc)
        {
            // Unlike SacarInvIniSiem, inactive seedings are included here, and estado is returned.
            return ADParametros.Consultar(this, "tbl_Inventario_Siembra", "SELECT DISTINCT id_siembra, descripcion, Fecha_desde, Fecha_hasta, estado FROM tbl_Inventario_Siembra WITH(NOLOCK) " +
                "WHERE tipo='S' AND descripcion LIKE @p0 ORDER BY id_siembra", "%" + desc + "%");
        }

        /// <summary>The seeding's rows (one a pharmacy) whose description contains the text.</summary>
        public DataTable SiembraDescripcion(String desc, String id)
        {
            return ADParametros.Consultar(this, "tbl_Inventario_Siembra", "SELECT * FROM tbl_Inventario_Siembra WITH(NOLOCK) WHERE tipo='S' AND descripcion LIKE @p0 AND id_siembra=@p1 ORDER BY idbodega",
                "%" + desc + "%", Convert.ToInt64(id));
        }

        /// <summary>The pharmacies of the seeding, with their names.</summary>
        public DataTable SiembraFarmacias(String id)
        {
            return ADParametros.Consultar(this, "tbl_Inventario_Siembra", "SELECT s.idbodega, b.nombre FROM tbl_Inventario_Siembra s WITH(NOLOCK) LEFT JOIN tbl_bodegas b WITH(NOLOCK) ON b.idbodega=s.idbodega " +
                "WHERE s.id_siembra=@p0 ORDER BY s.idbodega", Convert.ToInt64(id));
        }

        /// <summary>The seeding's articles, once each.</summary>
        public DataTable SiembraDetalle(String idparam)
        {
            // Grouping by codigo gives one row per article across pharmacies. MAX picks one
            // description and the largest quantity: pharmacies with 5 and 8 show 8.
            return ADParametros.Consultar(this, "tbl_articulos_inventario_siembra", "SELECT codigo, MAX(descripcion) AS descripcion, MAX(Cantidad) AS Cantidad FROM tbl_articulos_inventario_siembra WITH(NOLOCK) " +
                "WHERE id_siembra=@p0 GROUP BY codigo ORDER BY codigo", Convert.ToInt64(idparam));
        }

        public DataTable SiembraDetalleTabla(String idsiembra)
        {
            return SacarArticulosInventarioSiembra(idsiembra);
        }

        /// <summary>
        /// True when the article is already seeded in the pharmacy by another seeding in force that reaches
        /// the date.
        /// </summary>
        public bool revisaSiembra(String codigo, String idbodega, String id_siembra, String fechai)
        {
            // Counts rows of other seedings (id_siembra<>@p2) that are active and whose
            // Fecha_hasta is on or after fechai cut to its day, so a seeding ending that same day
            // still counts. Convert.ToDateTime reads fechai in the current culture.
            return ADParametros.Escalar(this, "SELECT COUNT(*) FROM tbl_articulos_inventario_siembra a WITH(NOLOCK) INNER JOIN tbl_Inventario_Siembra s WITH(NOLOCK) " +
                "ON s.id_siembra=a.id_siembra AND s.Compania=a.Compania AND s.idbodega=a.idbodega WHERE a.codigo=@p0 AND a.idbodega=@p1 AND a.id_siembra<>@p2 " +
                "AND s.estado='A' AND s.Fecha_hasta>=@p3", codigo, idbodega, Convert.ToInt64(id_siembra), Convert.ToDateTime(fechai).Date) > 0;
        }

        /// <summary>
        /// Saves a seeding in one transaction: first deletes the rows of dtaisb (articles) and dtisb
        /// (pharmacies) that are taken out, then saves the pharmacies (dtis) and the articles (dtais).
        /// </summary>
        public bool guardarSiembra(DataTable dtaisb, DataTable dtisb, DataTable dtis, DataTable dtais)
        {
            foreach (DataTable dt in new DataTable[] { dtaisb, dtisb })
                if (dt != null)
                {
                    // AcceptChanges first marks every row Unchanged, so the next Delete flags each
                    // row as Deleted rather than removing it. Guardar then receives these rows as
                    // deletions.
                    dt.AcceptChanges();
                    // Deleting inside foreach over Rows works only because an Unchanged row stays
                    // in the collection when deleted; an Added row would be removed and break the
                    // loop, which is why AcceptChanges comes first.
                    foreach (DataRow fila in dt.Rows) fila.Delete();
                }
            // The removal tables take the same names as dtais and dtis, so claves keys the
            // deletions by the same columns. They are passed ahead of the new rows.
            if (dtaisb != null) dtaisb.TableName = "tbl_articulos_inventario_siembra";
            if (dtisb != null) dtisb.TableName = "tbl_Inventario_Siembra";
            // dtis and dtais are named without a null check, so both are required.
            dtis.TableName = "tbl_Inventario_Siembra";
            dtais.TableName = "tbl_articulos_inventario_siembra";
            return Guardar(dtaisb, dtisb, dtis, dtais);
        }

        /// <summary>The special parametrisations in force.</summary>
        public DataTable SacarParamEspe()
        {
            return ADParametros.Consultar(this, "tbl_parametrizacion_especial", "SELECT * FROM tbl_parametrizacion_especial WITH(NOLOCK) WHERE estado='A' ORDER BY id_param");
        }

        public DataTable ParametrizacionEspe(String desc)
        {
            return ADParametros.Consultar(this, "tbl_parametrizacion_especial", "SELECT * FROM tbl_parametrizacion_especial WITH(NOLOCK) WHERE descripcion LIKE @p0 ORDER BY id_param", "%" + desc + "%");
        }

        public DataTable ParametrizacionesEspe(String desc, String id)
        {
            // id is converted with Convert.ToInt64. The description filter still applies, so a
            // desc that does not match returns no row even with the right id.
            return ADParametros.Consultar(this, "tbl_parametrizacion_especial", "SELECT * FROM tbl_parametrizacion_especial WITH(NOLOCK) WHERE descripcion LIKE @p0 AND id_param=@p1",
                "%" + desc + "%", Convert.ToInt64(id));
        }

        /// <summary>The pharmacies of the parametrisation, with their names.</summary>
        public DataTable ParametrizacionEspeFarmacias(string id)
        {
            // The detail holds one row per pharmacy and article, so DISTINCT lists each pharmacy
            // once.
            return ADParametros.Consultar(this, "tbl_parametrizacion_especial_detalle", "SELECT DISTINCT d.idbodega, b.nombre FROM tbl_parametrizacion_especial_detalle d WITH(NOLOCK) " +
                "LEFT JOIN tbl_bodegas b WITH(NOLOCK) ON b.idbodega=d.idbodega WHERE d.id_param=@p0 ORDER BY d.idbodega", Convert.ToInt64(id));
        }

        /// <summary>The parametrisation's articles, once each.</summary>
        public DataTable ParametrizacionEspeDetallUnique(string idparam)
        {
            // Gives one row per article across all pharmacies; MAX picks a description and the
            // largest cantidad_maxima.
            return ADParametros.Consultar(this, "tbl_parametrizacion_especial_detalle", "SELECT codigo, MAX(descripcion) AS descripcion, MAX(cantidad_maxima) AS cantidad_maxima " +
                "FROM tbl_parametrizacion_especial_detalle WITH(NOLOCK) WHERE id_param=@p0 GROUP BY codigo ORDER BY codigo", Convert.ToInt64(idparam));
        }

        public DataTable ParametrizacionEspeDetall(String idparam)
        {
            return ADParametros.Consultar(this, "tbl_parametrizacion_especial_detalle", "SELECT * FROM tbl_parametrizacion_especial_detalle WITH(NOLOCK) WHERE id_param=@p0 ORDER BY idbodega, codigo",
                Convert.ToInt64(idparam));
        }

        public String sacarUltimoIdPE()
        {
            // MAX+1 of id_param; 1 when there are none.
            return ADParametros.Escalar(this, "SELECT ISNULL(MAX(id_param),0)+1 FROM tbl_parametrizacion_especial WITH(NOLOCK)").ToString();
        }

        /// <summary>True when the article has a special parametrisation in force in the pharmacy.</summary>
        public bool revisaParamEsp(String codigo, String idbodega)
        {
            // A row counts only when its header is active (estado 'A'), matched through id_param.
            return ADParametros.Escalar(this, "SELECT COUNT(*) FROM tbl_parametrizacion_especial_detalle d WITH(NOLOCK) INNER JOIN tbl_parametrizacion_especial p WITH(NOLOCK) " +
                "ON p.id_param=d.id_param WHERE d.codigo=@p0 AND d.idbodega=@p1 AND p.estado='A'", codigo, idbodega) > 0;
        }

        #endregion

        #region Parametrizacion general, stock y pedidos

        public DataTable sacarParametrizacionGene(String id, String compania, String sucursal)
        {
            return ADParametros.Consultar(this, "tbl_parametrizacion_general", "SELECT * FROM tbl_parametrizacion_general WITH(NOLOCK) WHERE id_param=@p0 AND compania=@p1 AND sucursal=@p2",
                Convert.ToInt64(id), compania, sucursal);
        }

        public DataTable ParametrizacionGene(string id)
        {
            return ADParametros.Consultar(this, "tbl_parametrizacion_general", "SELECT * FROM tbl_parametrizacion_general WITH(NOLOCK) WHERE id_param=@p0 ORDER BY compania, sucursal", Convert.ToInt64(id));
        }

        /// <summary>The replenishment days of the parametrisation's warehouses.</summary>
        public DataTable sacardiasReposi(string id, string compania)
        {
            return ADParametros.Consultar(this, "tbl_dias_reposicion", "SELECT * FROM tbl_dias_reposicion WITH(NOLOCK) WHERE id_param=@p0 AND compania=@p1 ORDER BY idbodega, dia",
                Convert.ToInt64(id), compania);
        }

        /// <summary>The general parametrisation and its replenishment days in one transaction.</summary>
        public bool guardarParamGen(DataTable dtprg, DataTable dtdr)
        {
            // dtprg is required. A null dtdr saves only the general parametrisation, and the
            // header is passed ahead of the days.
            dtprg.TableName = "tbl_parametrizacion_general";
            if (dtdr != null) dtdr.TableName = "tbl_dias_reposicion";
            return Guardar(dtprg, dtdr);
        }

        /// <summary>The stock of the listed articles in the warehouse.</summary>
        public DataTable SacarStocks(String idbodega, String codigos)
        {
            // idbodega is @p0 and the codes follow. An article with no stock row in the warehouse
            // is missing from the result rather than shown as zero.
            List<object> valores = new List<object>();
            valores.Add(idbodega);
            return ADParametros.Consultar(this, "tbl_bodegaproducto", "SELECT codigo, existencias, reservados FROM tbl_bodegaproducto WITH(NOLOCK) WHERE idbodega=@p0 " +
                "AND codigo IN (" + ADParametros.Lista(valores, codigos) + ") ORDER BY codigo", valores.ToArray());
        }

        /// <summary>
        /// What the warehouse sold of each listed article in the four equal periods P1..P4 that the dates
        /// span (P1 the first), from its invoices.
        /// </summary>
        public DataTable SacarPeriodos(String idbodega, String fechai, String fechaf, String articulos)
        {
            DateTime desde = Convert.ToDateTime(fechai).Date;
            // hasta is the day after fechaf, so strict < comparisons still include the whole last
            // day.
            DateTime hasta = Convert.ToDateTime(fechaf).Date.AddDays(1);
            // Both ends are whole days, so the tick span always splits into four equal parts. For
            // days 1 to 8, hasta is day 9, each part is 2 days, and P1 to P4 start on days 1, 3, 5
            // and 7. A 3-day span gives 18-hour parts.
            long parte = (hasta - desde).Ticks / 4;
            // This order fixes the parameter numbers: @p0 is the warehouse, @p1 to @p4 the period
            // starts and @p5 the end. The article codes from Lista follow from @p6.
            List<object> valores = new List<object> { idbodega, desde, desde.AddTicks(parte), desde.AddTicks(2 * parte), desde.AddTicks(3 * parte), hasta };
            // Only invoices (tipo_documento 'F') in [@p1, @p5) are read. P1 and P4 each test a
            // single bound because the WHERE clause already limits the other side. Articles with
            // no sale in the span get no row.
            return ADParametros.Consultar(this, "periodos", "SELECT d.codigo_producto AS codigo, " +
                "SUM(CASE WHEN m.fecha_factura<@p2 THEN d.cantidad ELSE 0 END) AS P1, SUM(CASE WHEN m.fecha_factura>=@p2 AND m.fecha_factura<@p3 THEN d.cantidad ELSE 0 END) AS P2, " +
                "SUM(CASE WHEN m.fecha_factura>=@p3 AND m.fecha_factura<@p4 THEN d.cantidad ELSE 0 END) AS P3, SUM(CASE WHEN m.fecha_factura>=@p4 THEN d.cantidad ELSE 0 END) AS P4 " +
                "FROM tbl_maestrofact m WITH(NOLOCK) INNER JOIN tbl_detallefact d WITH(NOLOCK) ON d.Compania=m.Compania AND d.Sucursal=m.Sucursal AND d.Oficina=m.Oficina " +
                "AND d.tipo_documento=m.tipo_documento AND d.numero_factura=m.numero_factura WHERE m.idbodega=@p0 AND m.tipo_documento='F' AND m.fecha_factura>=@p1 AND m.fecha_factura<@p5 " +
                "AND d.codigo_producto IN (" + ADParametros.Lista(valores, articulos) + ") GROUP BY d.codigo_producto ORDER BY d.codigo_producto", valores.ToArray());
        }

        /// <summary>The warehouse's whole stock.</summary>
        public DataTable SacarINVTOT(string idbodega)
        {
            // The join also requires the same compania. The LEFT JOIN keeps stock rows whose
            // article is missing, with a null description.
            return ADParametros.Consultar(this, "tbl_bodegaproducto", "SELECT b.codigo, a.descripcion, b.existencias, b.reservados FROM tbl_bodegaproducto b WITH(NOLOCK) " +
                "LEFT JOIN tbl_articulos a WITH(NOLOCK) ON a.compania=b.compania AND a.codigo=b.codigo WHERE b.idbodega=@p0 ORDER BY b.codigo", idbodega);
        }

        /// <summary>The stock rows of the listed warehouses and articles that are active.</summary>
        public DataTable SacarBodegaProductos(string codigosbod, string codigosart)
        {
            return BodegaProductos(codigosbod, codigosart, "=");
        }

        public DataTable SacarBodegaProductosInactivos(string codigosbod, string codigosart)
        {
            return BodegaProductos(codigosbod, codigosart, "<>");
        }

        /// <summary>
        /// estado is the comparison operator text: "=" keeps active rows, "&lt;&gt;" keeps the
        /// rest. A null estado satisfies neither and appears in neither list.
        /// </summary>
        private DataTable BodegaProductos(string codigosbod, string codigosart, string estado)
        {
            List<object> valores = new List<object>();
            // The warehouse list is built first so its values take the lower @p numbers, followed
            // by the articles, matching their order in the SQL text.
            string bodegas = ADParametros.Lista(valores, codigosbod);
            return ADParametros.Consultar(this, "tbl_bodegaproducto", "SELECT * FROM tbl_bodegaproducto WITH(NOLOCK) WHERE idbodega IN (" + bodegas + ") AND codigo IN (" +
                ADParametros.Lista(valores, codigosart) + ") AND estado" + estado + "'A' ORDER BY idbodega, codigo", valores.ToArray());
        }

        /// <summary>What is ordered for the warehouse of each listed article, on orders of the listed states.</summary>
        public DataTable SacarPedidoTransito(string idbodega, string codigos, string estados)
        {
            List<object> valores = new List<object>();
            valores.Add(idbodega);
            // The parameters run as warehouse (@p0), article codes, then order states, the same
            // order the SQL uses, so articulos is built before the states list.
            string articulos = ADParametros.Lista(valores, codigos);
            // Sums cantidad_pedida over every matching order line. The detail joins on number,
            // company and tipo, so orders of different tipo that share a number stay apart.
            return ADParametros.Consultar(this, "tbl_ordencompra_detalle", "SELECT d.codigo_producto AS codigo, SUM(d.cantidad_pedida) AS cantidad FROM tbl_ordencompra o WITH(NOLOCK) " +
                "INNER JOIN tbl_ordencompra_detalle d WITH(NOLOCK) ON d.numero_orden_compra=o.numero_orden_compra AND d.compania=o.compania AND d.tipo=o.tipo " +
                "WHERE o.idbodega=@p0 AND d.codigo_producto IN (" + articulos + ") AND o.estado IN (" + ADParametros.Lista(valores, estados) + ") " +
                "GROUP BY d.codigo_producto ORDER BY d.codigo_producto", valores.ToArray());
        }

        /// <summary>The whole units of each listed article in the virtual transfers to the warehouse not received yet.</summary>
        public DataTable SacarPedidoTransitoVir(string idbodega, string codigos)
        {
            List<object> valores = new List<object>();
            valores.Add(idbodega);
            // TRD_CANF is summed per article over transfers to the warehouse whose envio_pos is
            // not 'R'. ISNULL makes a null envio_pos count as not 'R'.
            return ADParametros.Consultar(this, "VIRT_TRASPASODET", "SELECT d.PR_COD AS codigo, SUM(d.TRD_CANF) AS cantidad FROM VIRT_TRASPASODET d WITH(NOLOCK) INNER JOIN VIRT_TRASPASOCAB c WITH(NOLOCK) " +
                "ON c.TR_FOL=d.TR_FOL AND c.TR_TIPOMOV=d.TR_TIPOMOV AND c.ID_BODEGA_ORG=d.ID_BODEGA_ORG WHERE c.ID_BODEGA=@p0 AND ISNULL(c.envio_pos,'')<>'R' " +
                "AND d.PR_COD IN (" + ADParametros.Lista(valores, codigos) + ") GROUP BY d.PR_COD ORDER BY d.PR_COD", valores.ToArray());
        }

        /// <summary>The punctual orders (tipo 'TM') of the pharmacy still open.</summary>
        public DataTable sacarPedidoPuntual(String idbodega)
        {
            return ADParametros.Consultar(this, "tbl_ordencompra", "SELECT * FROM tbl_ordencompra WITH(NOLOCK) WHERE tipo='TM' AND estado='INCOMPLETA' AND idbodega=@p0 ORDER BY numero_orden_compra", idbodega);
        }

        public DataTable sacarPedidoPuntualnumero(string numerocompra)
        {
            return ADParametros.Consultar(this, "tbl_ordencompra", "SELECT * FROM tbl_ordencompra WITH(NOLOCK) WHERE tipo='TM' AND estado='INCOMPLETA' AND numero_orden_compra=@p0", numerocompra);
        }

        public DataTable sacarPedidoPuntualDetalle(String numero_orden)
        {
            return ADParametros.Consultar(this, "tbl_ordencompra_detalle", "SELECT * FROM tbl_ordencompra_detalle WITH(NOLOCK) WHERE tipo='TM' AND numero_orden_compra=@p0", numero_orden);
        }

        /// <summary>The open punctual orders of the listed pharmacies made between the dates (the number, when given).</summary>
        public DataTable pedidopuntual(string numero, string fd, string fh, string farmacias)
        {
            return PedidosPuntuales(numero, fd, fh, farmacias, "INCOMPLETA");
        }

        public DataTable pedidopuntualprocesado(string numero, string fd, string fh, string farmacias)
        {
            return PedidosPuntuales(numero, fd, fh, farmacias, "PROCESADO");
        }

        private DataTable PedidosPuntuales(string numero, string fd, string fh, string farmacias, string estado)
        {
            // The parameters are @p0 the state, @p1 the number (empty or null means any), and @p2
            // and @p3 the day range, where @p3 is the day after fh so the whole last day counts.
            // The pharmacies follow from @p4.
            List<object> valores = new List<object> { estado, numero ?? "", Convert.ToDateTime(fd).Date, Convert.ToDateTime(fh).Date.AddDays(1) };
            return ADParametros.Consultar(this, "tbl_ordencompra", "SELECT * FROM tbl_ordencompra WITH(NOLOCK) WHERE tipo='TM' AND estado=@p0 AND (@p1='' OR numero_orden_compra=@p1) " +
                "AND fecha_creacion_registro>=@p2 AND fecha_creacion_registro<@p3 AND idbodega IN (" + ADParametros.Lista(valores, farmacias) + ") ORDER BY numero_orden_compra", valores.ToArray());
        }

        public int sacarUltimoIdPedidoPuntual()
        {
            // Numbers are taken from 'TM' orders only, converted to BIGINT for a numeric MAX, so
            // 'TM' and 'TA' are numbered separately.
            return (int)ADParametros.Escalar(this, "SELECT ISNULL(MAX(CONVERT(BIGINT,numero_orden_compra)),0)+1 FROM tbl_ordencompra WITH(NOLOCK) WHERE tipo='TM'");
        }

        public int sacarUltimoIdPedidoPuntualAUT()
        {
            // Same calculation over 'TA' orders.
            return (int)ADParametros.Escalar(this, "SELECT ISNULL(MAX(CONVERT(BIGINT,numero_orden_compra)),0)+1 FROM tbl_ordencompra WITH(NOLOCK) WHERE tipo='TA'");
        }

        public int sacarUltimoIdPedidoPuntualDetalle()
        {
            // Detail ids run across all order types in one sequence.
            return (int)ADParametros.Escalar(this, "SELECT ISNULL(MAX(id_orden_compra_detalle),0)+1 FROM tbl_ordencompra_detalle WITH(NOLOCK)");
        }

        #endregion

        #region Farmacias, oficinas, usuarios

        /// <summary>The warehouse (with its office and branch) that the user works in.</summary>
        public DataTable BodegaUsuario(String usuario)
        {
            // A user linked to several warehouses gives several rows. The LEFT JOIN keeps a
            // warehouse with no tbl_bodegas row, with a null name.
            return ADParametros.Consultar(this, "tbl_usuarios_bodegas", "SELECT u.compania, u.sucursal, u.oficina, u.idbodega, b.nombre FROM tbl_usuarios_bodegas u WITH(NOLOCK) " +
                "LEFT JOIN tbl_bodegas b WITH(NOLOCK) ON b.idbodega=u.idbodega WHERE u.usuario=@p0", usuario);
        }

        public String compania(String usuario)
        {
            DataTable dt = ADParametros.Consultar(this, "tbl_usuarios_bodegas", "SELECT compania FROM tbl_usuarios_bodegas WITH(NOLOCK) WHERE usuario=@p0", usuario);
            // Returns the first row's compania, or an empty string when the user has no warehouse
            // row.
            return dt == null || dt.Rows.Count == 0 ? "" : dt.Rows[0][0].ToString();
        }

        public DataTable Usuario(string nombrecorto)
        {
            // Reads Usuarios from the EasySeguridad database by three-part name, matching
            // NombreCorto exactly.
            return ADParametros.Consultar(this, "Usuarios", "SELECT * FROM EasySeguridad.dbo.Usuarios WITH(NOLOCK) WHERE NombreCorto=@p0", nombrecorto);
        }

        /// <summary>The zones of the active offices.</summary>
        public DataTable ListarZonas()
        {
            // DISTINCT lists each zone once, and only active offices contribute.
            return ADParametros.Consultar(this, "zonas", "SELECT DISTINCT zona FROM Oficina WITH(NOLOCK) WHERE estado='A' ORDER BY zona");
        }

        /// <summary>The active pharmacies of the zone, canton and province (each empty: all).</summary>
        public DataTable ListarFarmaciasOpcion(string zona, string canton, string prov)
        {
            // Passing "" as descrip yields "%%", so the name filter keeps every office whose
            // Nombre is not null.
            return ListarFarmaciasOpcion1(zona, canton, prov, "");
        }

        /// <summary>As ListarFarmaciasOpcion, those whose name contains the text.</summary>
        public DataTable ListarFarmaciasOpcion1(string zona, string canton, string prov, string descrip)
        {
            // A null zone, canton or prov becomes "", which switches its condition off.
            return ADParametros.Consultar(this, "oficina", "SELECT Compania, Sucursal, Oficina, Nombre, zona, canton, provincia FROM Oficina WITH(NOLOCK) WHERE estado='A' " +
                "AND (@p0='' OR zona=@p0) AND (@p1='' OR canton=@p1) AND (@p2='' OR provincia=@p2) AND Nombre LIKE @p3 ORDER BY Oficina",
                zona ?? "", canton ?? "", prov ?? "", "%" + descrip + "%");
        }

        /// <summary>The active pharmacies whose name and code contain the texts, less those of the list codigono.</summary>
        public DataTable SacarFarmaciasRestr(string descrip, string codigo, string codigono)
        {
            // The two texts are @p0 and @p1, and the codes of codigono follow from @p2.
            List<object> valores = new List<object> { "%" + descrip + "%", "%" + codigo + "%" };
            return ADParametros.Consultar(this, "oficina", "SELECT Compania, Sucursal, Oficina, Nombre FROM Oficina WITH(NOLOCK) WHERE estado='A' AND Nombre LIKE @p0 AND Oficina LIKE @p1 " +
                "AND Oficina NOT IN (" + ADParametros.Lista(valores, codigono) + ") ORDER BY Oficina", valores.ToArray());
        }

        public DataTable SacarFarmacias(String descrip, String codigo)
        {
            // Calls SacarFarmaciasRestr with an empty codigono, so no code is explicitly excluded.
            return SacarFarmaciasRestr(descrip, codigo, "");
        }

        public DataTable SacarOficinas()
        {
            return ADParametros.Consultar(this, "oficina", "SELECT Compania, Sucursal, Oficina, Nombre FROM Oficina WITH(NOLOCK) WHERE estado='A' ORDER BY Oficina");
        }

        public DataTable SacarBodegas(string oficina)
        {
            return ADParametros.Consultar(this, "tbl_bodegas", "SELECT * FROM tbl_bodegas WITH(NOLOCK) WHERE oficina=@p0 ORDER BY idbodega", oficina);
        }

        /// <summary>The warehouses of the listed offices.</summary>
        public DataTable SacarFarmaciasBodegas(String codigos)
        {
            List<object> valores = new List<object>();
            return ADParametros.Consultar(this, "tbl_bodegas", "SELECT * FROM tbl_bodegas WITH(NOLOCK) WHERE oficina IN (" + ADParametros.Lista(valores, codigos) + ") ORDER BY oficina, idbodega",
                valores.ToArray());
        }

        public DataTable SacarSucursales()
        {
            // Reads VSucursal from the connection's own database, with no prefix.
            return ADParametros.Consultar(this, "VSucursal", "SELECT Sucursal, Nombre FROM VSucursal WITH(NOLOCK) ORDER BY Sucursal");
        }

        /// <summary>The branch of the office.</summary>
        public String SacarSucursal(string codigo)
        {
            DataTable dt = ADParametros.Consultar(this, "oficina", "SELECT Sucursal FROM Oficina WITH(NOLOCK) WHERE Oficina=@p0", codigo);
            // Returns the first row's Sucursal, or an empty string when the office is not found.
            return dt == null || dt.Rows.Count == 0 ? "" : dt.Rows[0][0].ToString();
        }

        /// <summary>The server of the pharmacy that the machine of the IP belongs to.</summary>
        public String ipmaquina(String ip)
        {
            // Looks up the client IP in PV_IPCLIENTES and returns the first ipServidor, or an
            // empty string.
            DataTable dt = ADParametros.Consultar(this, "PV_IPCLIENTES", "SELECT ipServidor FROM PV_IPCLIENTES WITH(NOLOCK) WHERE ipCliente=@p0", ip);
            return dt == null || dt.Rows.Count == 0 ? "" : dt.Rows[0][0].ToString();
        }

        /// <summary>The office whose server has the IP.</summary>
        public String FarmaciaIp(String ip)
        {
            // Compares IP_Server exactly and returns the first office found, or an empty string.
            DataTable dt = ADParametros.Consultar(this, "oficina", "SELECT Oficina FROM Oficina WITH(NOLOCK) WHERE IP_Server=@p0", ip);
            return dt == null || dt.Rows.Count == 0 ? "" : dt.Rows[0][0].ToString();
        }

        public DataTable ejecutarSql(string sql, string tabla)
        {
            // sql runs as given with no bound values; tabla is passed through as the result's
            // name.
            return ADParametros.Consultar(this, tabla, sql);
        }

        #endregion

        private DataTable Lista(string tabla, string top, string where)
        {
            // top is placed between select and * as given, so an empty top yields plain select *.
            // The hint here is written in the (nolock) form.
            string sql = "select " + top + " * from " + tabla + " (nolock) ";
            // where is appended after "Where " only when it is non-empty, so an empty or null
            // where returns the whole table.
            if (!string.IsNullOrEmpty(where))
                sql = sql + "Where " + where;
            return ADParametros.Consultar(this, tabla, sql);
        }

        private DataTable Activos(string tabla, string orden)
        {
            // tabla and orden come only from the fixed calls in this class.
            return ADParametros.Consultar(this, tabla, "SELECT * FROM " + tabla + " WITH(NOLOCK) WHERE estado='A' ORDER BY " + orden);
        }

        private DataTable PorId(string tabla, string columna, string id)
        {
            // Convert.ToInt32 turns id into the number bound as @p0, and a non-numeric id throws
            // before the query runs.
            return ADParametros.Consultar(this, tabla, "SELECT * FROM " + tabla + " WITH(NOLOCK) WHERE " + columna + "=@p0", Convert.ToInt32(id));
        }

        private int UltimoId(string tabla, string columna)
        {
            // columna is converted to INT so MAX is numeric, and ISNULL makes the result 1 on an
            // empty table.
            return (int)ADParametros.Escalar(this, "SELECT ISNULL(MAX(CONVERT(INT," + columna + ")),0)+1 FROM " + tabla + " WITH(NOLOCK)");
        }

        /// <summary>Saves in one transaction, each table keyed as it is stored.</summary>
        private bool Guardar(params DataTable[] tablasGuardar)
        {
            foreach (DataTable dt in tablasGuardar)
            {
                string[] clave;
                // Tables that are null, or whose TableName is not in claves, skip Clave.
                if (dt != null && claves.TryGetValue(dt.TableName, out clave))
                    ADParametros.Clave(dt, dt.TableName, clave);
            }
            // The whole array, nulls included, goes to ADParametros.Guardar in the caller's order.
            return ADParametros.Guardar(this, tablasGuardar);
        }
    }
}
