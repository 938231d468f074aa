/*
 * Decides which promotions, prizes and coupon rows apply to the current sale. It works on copies
 * of the promotion tables held in dsTablasPromo, mostly through DataView row filters built from
 * comma-separated id lists. verificarClientePromociones narrows dtPromocionesCumplidas and
 * dsPremios to what this customer may receive; the coupon methods fill a coupon table and ask the
 * cashier through dialogs; obtenerArticulosAplicarDescuento picks the sale lines a percentage
 * prize covers. Methods share state through fields, so ObtenerCodigosArticulosFacturacion and
 * ObtenerArticulosParticipantes must run before artConfirmarCuponCaseC and artConfirmarCuponCaseG.
 * Warning 1591, which reports public members lacking XML documentation, is turned off.
 */
#pragma warning disable 1591

namespace FormasPago.Clases
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;
    using System.Windows.Forms;
    using PuntoVenta;
    using Promociones;
    using Promociones.Reportes;
    /// <summary>
    /// Keeps promotion state between calls made from the sale screen: most public fields are read
    /// by some methods and replaced by others, so the order in which callers invoke them matters.
    /// Tables in dsTablasPromo are indexed by name (PV_PROMOCIONES, PV_PROMOCION_CLIENTE,
    /// PV_PROMOCIONES_ARTICULOS, _CLASES, _LINEAS, _SEGMENTOS, TBL_NIVELES,
    /// PV_PAR_PromocionesCodigoBarras) with no existence check. Only the three club tables are
    /// tested with Contains first.
    /// </summary>
    class PromocionesMethodos
    {
        /// <summary>
        /// Service client built in the constructor. Every server lookup in this class goes through
        /// it: requirement messages, article and special-article lookups, sale-article lookups and
        /// the customer query of the club check.
        /// </summary>
        clsPromociones consultaPromociones;
        string ipServerFarmacia;
        /// <summary>
        /// Prize tables named "PROMOCION_&lt;id&gt;", one per promotion met.
        /// verificarClientePromociones swaps this reference for a new DataSet that holds only the
        /// tables of the promotions it keeps. Callers that kept the earlier reference still see the
        /// full set.
        /// </summary>
        DataSet dsPremios;
        public DataTable dtPromocionesCumplidas;
        /// <summary>
        /// Set to true by ConfirmarCuponClientesEspecificos when a percentage prize of a coupon
        /// promotion is expanded into the sale articles it covers. No method here sets it back to
        /// false.
        /// </summary>
        bool esClienteEspecifico;
        /// <summary>
        /// Must be true for promotions whose pro_valida_codigo_barra is 'C' to be checked against
        /// the customer's clubs. When it is false, those promotions are left out of the narrowed
        /// dtPromocionesCumplidas.
        /// </summary>
        public bool esTarjetaDescuento = false;
        /// <summary>
        /// Copies taken at the start of verificarClientePromociones, before dsPremios and
        /// dtPromocionesCumplidas are replaced. They keep the prize tables of every promotion met
        /// reachable after the narrowing.
        /// </summary>
        public DataSet dsPremios1 = new DataSet();
        public DataTable dtPromocionesCumplidasAux = new DataTable();
        public DataTable dtPV_PROMOCIONES_MOVPREMIOS = new DataTable();
        /// <summary>
        /// Comma lists built by ObtenerCodigosArticulosFacturacion, one entry per grid row, for
        /// example "12,40". They are pasted unquoted into the IN(...) filters of
        /// artConfirmarCuponCaseG and artConfirmarCuponCaseC.
        /// </summary>
        string nivelesDetalle;
        string clasesDetalle;
        /// <summary>
        /// Article, class, line and level tables filtered to the current promotions by
        /// ObtenerArticulosParticipantes. artConfirmarCuponCaseC reads dtArtClase and
        /// artConfirmarCuponCaseG reads dtArtSegmento and dtTBL_NIVELES, so these stay null until
        /// that method has run.
        /// </summary>
        DataTable dtArt, dtTBL_NIVELES, dtArtClase, dtArtLinea;
        /// <summary>
        /// Quoted code list such as "'A1','B2'", rebuilt from scratch on each
        /// ObtenerCodigosArticulosFacturacion call.
        /// </summary>
        string codigosDetalle;
        /// <summary>
        /// One row per grid line: column 0 holds the article code, column 1 the class id and column
        /// 2 the line id. Its size matches the grid's row count at the time it was built.
        /// </summary>
        string[,] lineasDetalle;
        /// <summary>
        /// Result of the last special-article or article lookup made by ArticulosDefinidos or
        /// artConfirmarCuponCaseG; each prize row overwrites it.
        /// </summary>
        DataTable dtPremioVR;
        DataTable dtArtSegmento;
        /// <summary>
        /// Shared promotion tables handed to the constructor. Every method copies a table before
        /// setting a RowFilter on it. The filters therefore land on the copy's DefaultView, and the
        /// shared tables keep their own views unfiltered.
        /// </summary>
        public DataSet dsTablasPromo;
        /// <summary>
        /// dtArticulosDescuentos must be filled by the caller before CasePromocionCont runs.
        /// dtAuxCupon is written by existeCupon with the coupon rows of one promotion.
        /// </summary>
        public DataTable dtArticulosDescuentos, dtAuxCupon;
        /// <summary>
        /// Scratch table shared between calls. CuponConCliente, ArticulosDefinidos and the first
        /// ConfirmarCuponTodosClientes overload read it, while artConfirmarCuponCaseC and
        /// artConfirmarCuponCaseG overwrite it. verificarClientePromociones and the second
        /// ConfirmarCuponTodosClientes overload work on a local or a parameter with the same name
        /// and leave this field untouched.
        /// </summary>
        public DataTable dtAux1;
        /// <summary>
        /// Promotion rows narrowed by CuponConCliente. The caller must assign it through
        /// DtPromocionesAux1 before that call.
        /// </summary>
        DataTable dtPromocionesAux1;

        public DataTable DtPromocionesAux1 {
            get { return dtPromocionesAux1; }
            set { dtPromocionesAux1 = value; }
        }
        public DataTable DtAux1
        {
            get { return dtAux1; }
            set { dtAux1 = value; }
        }
        public DataTable DtAuxCupon {
            get { return dtAuxCupon; }
            set { dtAuxCupon = value; }
        }
        public DataTable DtArticulosDescuentos {
            get { return dtArticulosDescuentos; }
            set { dtArticulosDescuentos = value; }
        }
        public DataTable DtTBL_NIVELES {
            get { return dtTBL_NIVELES; }
            set { dtTBL_NIVELES = value; }
        }
        public DataTable DtArtSegmento {
            get { return dtArtSegmento; }
            set { dtArtSegmento = value; }
        }
        public DataTable DtPremioVR {
            get { return dtPremioVR; }
            set { dtPremioVR = value; }
        }
        public string[,] LineasDetalle {
            get { return lineasDetalle; }
            set { lineasDetalle = value; }
        }
        /// <summary>
        /// Almacena el codigo de cada articulo de la facturacion actual para luego obtener los articulos aplicados al descuento.
        /// </summary>
        public string CodigosDetalle {
            get { return codigosDetalle; }
            set { codigosDetalle = value; }
        }
        public DataTable DtArtLinea {
            get { return dtArtLinea; }
            set { dtArtLinea = value; }
        }
        public DataTable DtArtClase {
            get { return dtArtClase; }
            set { dtArtClase = value; }
        }
        public DataTable DtArt {
            get {return dtArt;}
            set { dtArt = value; }      
        }
        public DataSet DsPremios
        {
            get { return dsPremios; }
            set { dsPremios = value; }
        }
        public DataTable DtPromocionesCumplidas
        {
            get { return dtPromocionesCumplidas; }
            set { dtPromocionesCumplidas = value; }
        }
        public bool EsClienteEspecifico
        {
            get { return esClienteEspecifico; }
            set { esClienteEspecifico = value; }
        }
        public string NivelesDetalle
        {
            get { return nivelesDetalle; }
            set { nivelesDetalle = value; }
        }
        /// <summary>
        /// Read-only from outside; only ObtenerCodigosArticulosFacturacion writes the backing
        /// field.
        /// </summary>
        public string ClasesDetalle
        {
            get { return clasesDetalle; }
        }

        /// <summary>
        /// Instacia la clase con la logica de negocios
        /// </summary>
        /// <param name="strUbicacionLogicaNegocios">String con el puerto y la ip de los servicios </param>
        /// <param name="objConexion">Objeto que contiene el nombre de la maquina donde se establece el proceso</param>
        public PromocionesMethodos(string strUbicacionLogicaNegocios, object objConexion, DataSet dsTablasPromo)
        {
            // The service location and the connection object go straight to clsPromociones; the
            // class keeps only the resulting client.
            consultaPromociones = new clsPromociones(strUbicacionLogicaNegocios, objConexion);
            // Stored by reference, so tables the caller later adds to or reloads in this DataSet
            // are what the methods here read.
            this.dsTablasPromo = dsTablasPromo;
        }
        /// <summary>
        /// Verifica si el cliente es premiado y elimina promociones de la variable 'dsPremios'
        /// </summary>
        /// <param name="cedulaCliente">Identificacion del cliente con el que se realiza la venta</param>
        public bool verificarClientePromociones(string cedulaCliente)
        {
            int i = 0;
            string codigoPromocionesCupon = "";
            string codigoPromocionesCuponClubes = "";
            string strSql;

            DataTable dtPromocionesCupon = new DataTable();
            DataTable dtClientesEspecificos;
            DataSet dsPremiosCliente = new DataSet();
            DataTable dtPV_PAR_PromocionesClubes = new DataTable();
            DataTable dtPV_Clubes = new DataTable();
            DataTable dtPV_ClubesClientes = new DataTable();


            DataTable dtAux = dsTablasPromo.Tables["PV_PROMOCIONES"].Copy();

            // The club tables are copied only when present; otherwise
            // obtenerPromocionesDisponiblesClubes receives the empty tables created above.
            if (dsTablasPromo.Tables.Contains("PV_PAR_PromocionesClubes"))
                dtPV_PAR_PromocionesClubes = dsTablasPromo.Tables["PV_PAR_PromocionesClubes"].Copy();

            if (dsTablasPromo.Tables.Contains("PV_Clubes"))
                dtPV_Clubes = dsTablasPromo.Tables["PV_Clubes"].Copy();

            if (dsTablasPromo.Tables.Contains("PV_ClubesClientes"))
                dtPV_ClubesClientes = dsTablasPromo.Tables["PV_ClubesClientes"].Copy();

            // Both inputs must have been assigned by the caller; if either is null the method
            // returns true without changing any state.
            if (dsPremios != null && dtPromocionesCumplidas != null)
            {
                dsPremios1 = dsPremios.Copy();
                dtPromocionesCumplidasAux = dtPromocionesCumplidas.Copy();
                // Customer lists of restricted promotions: rows pairing IDPROMOCIONES with a
                // Numero_idCliente.
                dtClientesEspecificos = dsTablasPromo.Tables["PV_PROMOCION_CLIENTE"].Copy();
                dtPromocionesCumplidas.DefaultView.RowFilter = "TODOS_CLIENTES='N' or pro_valida_campo_bdd='S'";
                dtPromocionesCupon = dtPromocionesCumplidas.DefaultView.ToTable();
                // With no restricted promotion, the tables stay as they were and the method
                // returns true. The RowFilter set above still remains on the DefaultView of
                // dtPromocionesCumplidas.
                if (dtPromocionesCupon.Rows.Count > 0)
                {
                    dtPromocionesCumplidas.DefaultView.RowFilter = "TODOS_CLIENTES='S' and (pro_valida_campo_bdd<>'S' or pro_valida_campo_bdd is null)";
                    // From here the field points to a new table that holds only the open
                    // promotions. Restricted rows are added back below only when the customer
                    // qualifies.
                    dtPromocionesCumplidas = dtPromocionesCumplidas.DefaultView.ToTable();
                    // Sorts the restricted ids into two lists: pro_valida_codigo_barra 'C' marks
                    // club promotions, and any other value is checked against the customer list.
                    // Example: rows 5 ('C'), 7 and 9 give codigoPromocionesCuponClubes "5" and
                    // codigoPromocionesCupon "7,9".
                    for (i = 0; i < dtPromocionesCupon.Rows.Count; i++)
                    {
                        if (dtPromocionesCupon.Rows[i]["pro_valida_codigo_barra"].ToString() == "C")
                        {
                            if (codigoPromocionesCuponClubes == "")
                            {
                                codigoPromocionesCuponClubes = dtPromocionesCupon.Rows[i]["IDPROMOCIONES"].ToString();
                            }
                            else
                            {
                                codigoPromocionesCuponClubes = codigoPromocionesCuponClubes + "," + dtPromocionesCupon.Rows[i]["IDPROMOCIONES"].ToString();
                            }
                        }
                        else
                        {
                            if (codigoPromocionesCupon == "")
                                codigoPromocionesCupon = dtPromocionesCupon.Rows[i]["IDPROMOCIONES"].ToString();
                            else
                                codigoPromocionesCupon = codigoPromocionesCupon + "," + dtPromocionesCupon.Rows[i]["IDPROMOCIONES"].ToString();
                        }                        
                    }
                    // Club promotions are only evaluated for a discount-card sale; otherwise their
                    // ids are dropped together with the rows already filtered out.
                    if (codigoPromocionesCuponClubes != "" && esTarjetaDescuento)
                    {
                        // Receives the subset of club ids the customer belongs to through a club,
                        // as a comma list that may be empty.
                        codigoPromocionesCuponClubes = obtenerPromocionesDisponiblesClubes(cedulaCliente, codigoPromocionesCuponClubes
                            , dtPromocionesCupon, dtPV_PAR_PromocionesClubes, dtPV_Clubes, dtPV_ClubesClientes);
                        // Clone gives an empty table with the same columns, so the import loop
                        // below works whether or not any club id survived.
                        DataTable dtPromocionesCuponClubes = dtPromocionesCupon.Clone();
                        if (codigoPromocionesCuponClubes != "")
                        {
                            dtPromocionesCupon.DefaultView.RowFilter = "IDPROMOCIONES in(" + codigoPromocionesCuponClubes + ")";
                            dtPromocionesCuponClubes = dtPromocionesCupon.DefaultView.ToTable().Copy();
                        }
                        else
                        {
                            dtPromocionesCuponClubes.Rows.Clear();
                        }
                        // Club rows the customer qualifies for join the open promotions.
                        for (i = 0; i < dtPromocionesCuponClubes.Rows.Count; i++)
                        {
                            dtPromocionesCumplidas.ImportRow(dtPromocionesCuponClubes.Rows[i]);
                        }
                        // dsPremios is rebuilt from scratch with one prize table per remaining
                        // promotion, open ones included. Each table is copied because a DataTable
                        // that already belongs to one DataSet cannot be added to another.
                        for (i = 0; i < dtPromocionesCumplidas.Rows.Count; i++)
                        {
                            dsPremiosCliente.Tables.Add(dsPremios.Tables["PROMOCION_" + dtPromocionesCumplidas.Rows[i]["IDPROMOCIONES"].ToString()].Copy());
                        }
                        // After this replacement the coupon step below must take its prize tables
                        // from dsPremios1, because the rebuilt dsPremios lacks the coupon
                        // promotions.
                        dsPremios = dsPremiosCliente.Copy();
                    }
                    if (codigoPromocionesCupon != "")
                    {
                        // Narrows the customer lists to the non-club restricted ids. The local
                        // dtAux1 declared next hides the field of the same name.
                        dtClientesEspecificos.DefaultView.RowFilter = "IDPROMOCIONES IN(" + codigoPromocionesCupon + ")";
                        DataTable dtAux1 = dtClientesEspecificos.DefaultView.ToTable();

                        dtPromocionesCumplidas.DefaultView.RowFilter = "(todos_clientes='N' and pro_valida_campo_bdd<>'S') or (todos_clientes='N' and pro_valida_campo_bdd='S') or(todos_clientes='S' and pro_valida_campo_bdd='S')";
                        DataTable dtPromocionesAux = dtPromocionesCumplidas.DefaultView.ToTable().Copy();
                        for (i = 0; i < dtPromocionesAux.Rows.Count; i++)
                        {
                            if (codigoPromocionesCupon == "") codigoPromocionesCupon = dtPromocionesAux.Rows[i]["idPromociones"].ToString(); else codigoPromocionesCupon = codigoPromocionesCupon + "," + dtPromocionesAux.Rows[i]["idPromociones"].ToString();
                        }
                        // dtAux2 holds list entries that name other customers, and dtAux1 holds
                        // those that name this customer. One id can appear in both when a
                        // promotion lists several customers.
                        dtAux1.DefaultView.RowFilter = "Numero_idCliente <>'" + cedulaCliente + "'";
                        DataTable dtAux2 = dtAux1.DefaultView.ToTable().Copy();

                        // Ids listed for this customer are appended to the list; a repeat such as
                        // "7,7" is harmless inside IN(...).
                        dtAux1.DefaultView.RowFilter = "Numero_idCliente='" + cedulaCliente + "'";
                        dtAux1 = dtAux1.DefaultView.ToTable();
                        for (i = 0; i < dtAux1.Rows.Count; i++)
                        {
                            if (codigoPromocionesCupon == "") codigoPromocionesCupon = dtAux1.Rows[i]["idPromociones"].ToString(); else codigoPromocionesCupon = codigoPromocionesCupon + "," + dtAux1.Rows[i]["idPromociones"].ToString();
                        }
                        // Rebuilds the list, keeping only ids that have no row in dtAux2 or that
                        // list this customer in dtAux1.
                        if (codigoPromocionesCupon != "")
                        {
                            // Example for customer 100: list "7,8,9,7", where dtAux2 has rows for
                            // promotions 7 and 8 naming other customers and dtAux1 has a row for
                            // 7. Id 7 stays because it names this customer. Id 8 is dropped
                            // because only others are listed. Id 9 stays because it has no list.
                            // The result is "7,9,7".
                            string[] arrPromociones = codigoPromocionesCupon.Split(',');
                            codigoPromocionesCupon = "";
                            for (i = 0; i < arrPromociones.Length; i++)
                            {
                                dtAux2.DefaultView.RowFilter = "idpromociones=" + arrPromociones[i];
                                DataTable dtClientePromocion = dtAux2.DefaultView.ToTable().Copy();
                                if (dtClientePromocion.Rows.Count == 0 || dtAux1.Select("idpromociones=" + arrPromociones[i]).Length > 0)
                                {
                                    if (codigoPromocionesCupon == "")
                                        codigoPromocionesCupon = arrPromociones[i];
                                    else
                                        codigoPromocionesCupon = codigoPromocionesCupon + "," + arrPromociones[i];
                                }
                            }
                        }
                        // An empty list clears dtPromocionesCupon so nothing is imported below.
                        if (codigoPromocionesCupon != "")
                        {
                            dtPromocionesCupon.DefaultView.RowFilter = "IDPROMOCIONES in(" + codigoPromocionesCupon + ")";
                            dtPromocionesCupon = dtPromocionesCupon.DefaultView.ToTable().Copy();
                        }
                        else
                        {
                            dtPromocionesCupon.Rows.Clear();
                        }
                        DataRow filaCupon;
                        // A temporary primary key on IDPROMOCIONES lets Rows.Find skip ids already
                        // present, such as club rows imported earlier, so each id is imported only
                        // when absent.
                        dtPromocionesCumplidas.PrimaryKey = new DataColumn[] { dtPromocionesCumplidas.Columns["IDPROMOCIONES"] };
                        for (i = 0; i < dtPromocionesCupon.Rows.Count; i++)
                        {
                            filaCupon = dtPromocionesCumplidas.Rows.Find(dtPromocionesCupon.Rows[i]["IdPromociones"].ToString());
                            if (filaCupon == null)
                                dtPromocionesCumplidas.ImportRow(dtPromocionesCupon.Rows[i]);
                        }
                        // The key is removed once the imports are done, so the table leaves this
                        // method with no key constraint.
                        dtPromocionesCumplidas.PrimaryKey = new DataColumn[] { };
                        for (i = 0; i < dtPromocionesCumplidas.Rows.Count; i++)
                        {
                            // Tables already added at the club step are skipped, because a DataSet
                            // rejects a second table with the same name. The rest come from
                            // dsPremios1, since dsPremios may already have been rebuilt without
                            // the coupon promotions.
                            if (!dsPremiosCliente.Tables.Contains("PROMOCION_" + dtPromocionesCumplidas.Rows[i]["IDPROMOCIONES"].ToString()))
                                dsPremiosCliente.Tables.Add(dsPremios1.Tables["PROMOCION_" + dtPromocionesCumplidas.Rows[i]["IDPROMOCIONES"].ToString()].Copy());
                        }
                        dsPremios = dsPremiosCliente.Copy();
                    }
                    // The narrowed table decides the result: false means no promotion met by the
                    // sale is available to this customer.
                    if (dtPromocionesCumplidas.Rows.Count > 0)
                        return true;
                    else
                        return false;
                }
                else
                    return true;
            }
            else return true;
        }
        /// <summary>
        /// Metodo para verificar si la promocion participa para el cliente cuando la promocion esta asociada a un club
        /// </summary>
        /// <param name="numero_idCliente">Identificacion del cliente</param>
        /// <param name="idpromocionesClubs">Promociones de clubes separadas por coma</param>
        /// <returns>Promociones disponibles para el cliente separadas por coma</returns>
        private string obtenerPromocionesDisponiblesClubes(string numero_idCliente,
            string idpromocionesClubs,
            DataTable dtPromocionesDisp,
            DataTable dtPV_PAR_PromocionesClubes,
            DataTable dtPV_Clubes,
            DataTable dtPV_ClubesClientes)
        {
            // For each promotion row that has club links, gathers the linked clubs, loads the
            // customer and accepts the promotion in either of two cases. A member row of type 'C'
            // names the customer's numero_idcliente, or one of type 'V' names the customer's
            // numeroid_grupo. Returns the accepted ids comma-separated, or "" when none qualify or
            // the customer is not found.
            string clubes = "";
            string promocionesdispo = "";
            string sql = "";
            int i = 0;
            int j = 0;
            DataTable dtCliente;
            DataTable dtPromocionPar = new DataTable();
            DataTable dtCodigoClubP_C = new DataTable();
            // Keeps only the link rows of the club ids passed in. dtPromocionesDisp also holds
            // non-club restricted rows; those find no link rows below and are skipped.
            dtPV_PAR_PromocionesClubes.DefaultView.RowFilter = "idpromociones in(" + idpromocionesClubs + ")";
            dtPV_PAR_PromocionesClubes = dtPV_PAR_PromocionesClubes.DefaultView.ToTable().Copy();
            for (i = 0; i < dtPromocionesDisp.Rows.Count; i++)
            {
                dtPV_PAR_PromocionesClubes.DefaultView.RowFilter = "idPromociones=" + dtPromocionesDisp.Rows[i]["IDPROMOCIONES"].ToString();
                dtPromocionPar = dtPV_PAR_PromocionesClubes.DefaultView.ToTable().Copy();
                if (dtPromocionPar.Rows.Count > 0)
                {
                    // Example: link rows for promotion 5 with pcl_codigo_club 2 and 4 give clubes
                    // "2,4". The member rows of those clubs are then taken from
                    // dtPV_ClubesClientes.
                    clubes = "";
                    for (j = 0; j < dtPromocionPar.Rows.Count; j++)
                    {
                        if (clubes == "")
                        {
                            clubes = dtPromocionPar.Rows[j]["pcl_codigo_club"].ToString();
                        }
                        else
                        {
                            clubes = clubes + "," + dtPromocionPar.Rows[j]["pcl_codigo_club"].ToString();
                        }
                    }
                    if (clubes != "")
                    {
                        dtPV_ClubesClientes.DefaultView.RowFilter = "pcl_codigo_club in(" + clubes + ")";
                        dtCodigoClubP_C = dtPV_ClubesClientes.DefaultView.ToTable().Copy();

                        // The id is embedded in the SQL text with each single quote doubled, so a
                        // value containing ' stays inside the literal; null becomes an empty
                        // string. The query is repeated for every promotion that has clubs.
                        sql = "select * from tbl_Clientes as c with(nolock) where c.numero_idcliente='" + (numero_idCliente ?? "").Replace("'", "''") + "'";
                        dtCliente = consultaPromociones.facturaPV.EjecutarConsulta(sql);

                        if (dtCliente != null && dtCliente.Rows.Count > 0)
                        {
                            // Member rows come in two kinds: 'C' rows are matched by the
                            // customer's own id, and 'V' rows by the group RUC stored in
                            // numeroid_grupo.
                            dtCodigoClubP_C.DefaultView.RowFilter = "pcc_tipo_cliente='C'";
                            DataTable dtCliCedula = dtCodigoClubP_C.DefaultView.ToTable().Copy();
                            dtCodigoClubP_C.DefaultView.RowFilter = "pcc_tipo_cliente='V'";
                            DataTable dtCliRucVenta = dtCodigoClubP_C.DefaultView.ToTable().Copy();

                            if (dtCliCedula != null && dtCliCedula.Rows.Count > 0)
                            {
                                dtCliCedula.DefaultView.RowFilter = "pcc_codigo_cliente in('" + dtCliente.Rows[0]["numero_idcliente"].ToString() + "')";
                                dtCliCedula = dtCliCedula.DefaultView.ToTable().Copy();
                                if (dtCliCedula.Rows.Count > 0)
                                {
                                    // When both a 'C' and a 'V' row match, the id is appended
                                    // twice. The caller only uses the list inside IN(...), where
                                    // the repeat has no effect.
                                    if (promocionesdispo == "")
                                    {
                                        promocionesdispo = dtPromocionesDisp.Rows[i]["IDPROMOCIONES"].ToString();
                                    }
                                    else
                                    {
                                        promocionesdispo = promocionesdispo + "," + dtPromocionesDisp.Rows[i]["IDPROMOCIONES"].ToString();
                                    }
                                }
                            }

                            if (dtCliRucVenta != null && dtCliRucVenta.Rows.Count > 0)
                            {
                                // Customers with an empty numeroid_grupo cannot qualify through
                                // 'V' rows.
                                if (dtCliente.Rows[0]["numeroid_grupo"].ToString() != "")
                                {
                                    dtCliRucVenta.DefaultView.RowFilter = "pcc_ruc_cliente='" + dtCliente.Rows[0]["numeroid_grupo"].ToString() + "'";
                                    dtCliRucVenta = dtCliRucVenta.DefaultView.ToTable().Copy();
                                    if (dtCliRucVenta.Rows.Count > 0)
                                    {
                                        if (promocionesdispo == "")
                                        {
                                            promocionesdispo = dtPromocionesDisp.Rows[i]["IDPROMOCIONES"].ToString();
                                        }
                                        else
                                        {
                                            promocionesdispo = promocionesdispo + "," + dtPromocionesDisp.Rows[i]["IDPROMOCIONES"].ToString();
                                        }
                                    }
                                }
                            } 
                        }

                    }
                }
            }
            return promocionesdispo;
        }
        /// <summary>
        /// Elimina duplicados de los articulos premios;
        /// </summary>
        public void CodigoProductos(DataTable dtPremiosAux, List<string> codProductos)
        {
            // Appends each CODIGOARTICULO not yet in codProductos, keeping first-seen order;
            // entries already in the list count as seen. Example: list ["A"] with rows A, B, B
            // leaves ["A","B"]. The linear scan costs rows times list length.
            int i, j;
            bool exis = false;
            for (i = 0; i < dtPremiosAux.Rows.Count; i++)
            {
                exis = false;
                for (j = 0; j < codProductos.Count; j++)
                {
                    if (dtPremiosAux.Rows[i]["CODIGOARTICULO"].ToString() == codProductos[j])
                    {
                        exis = true;
                        break;
                    }
                }
                if (!exis)
                {
                    codProductos.Add(dtPremiosAux.Rows[i]["CODIGOARTICULO"].ToString());
                }
            }
        }
        /// <summary>
        /// Suma la cantidad de un DataTable
        /// </summary>
        public decimal sumarCantidad(DataTable dtAux)
        {
            // Adds up the Cantidad column, parsed with the current culture's number format. An
            // empty table gives 0. A DBNull value turns into "" and makes decimal.Parse throw.
            // Example: quantities 2, 1 and 3 give 6.
            decimal totalCantidad = 0;
            for (int i = 0; i < dtAux.Rows.Count; i++)
            {
                totalCantidad = totalCantidad + decimal.Parse(dtAux.Rows[i]["Cantidad"].ToString());
            }
            return totalCantidad;
        }
        /// <summary>
        /// Metodo que retorna las promociones cominadas por => "|"
        /// </summary>
        public string obtenerIdPromociones(DataTable dtAux)
        {
            // Joins every IDPROMOCIONES with '|' in row order without removing repeats: rows 3, 5,
            // 3 give "3|5|3", and no rows give "".
            string idpromociones = "";
            for (int i = 0; i < dtAux.Rows.Count; i++)
            {
                if (idpromociones == "")
                {
                    idpromociones = dtAux.Rows[i]["IDPROMOCIONES"].ToString();
                }
                else
                {
                    idpromociones = idpromociones + "|" + dtAux.Rows[i]["IDPROMOCIONES"].ToString();
                }
            }
            return idpromociones;
        }
        /// <summary>
        /// Verifica que el cliente tenga cupon
        /// </summary>
        public void CuponConCliente(DataTable dtPremiosCupon_O)
        {
            // Reads the fields dtAux1 (customer-list rows) and DtPromocionesAux1, both of which
            // must be set before the call; with no rows in dtAux1 nothing changes. It narrows
            // DtPromocionesAux1 to promotions that are customer-restricted or among the coupon
            // prizes and that require a laboratory coupon (REQUIERECUPLABORATORIO='S'). It then
            // cuts dtAux1 down to those ids.
            int i;
            string promociones = "";
            string idpromociones = "";
            if (dtAux1.Rows.Count > 0)
            {
                // promociones starts with the ids from dtAux1 and gains the coupon prize ids in
                // the loop below; idpromociones gets only the prize ids.
                promociones = "";
                for (i = 0; i < dtAux1.Rows.Count; i++)
                {
                    if (promociones == "")
                    {
                        promociones = dtAux1.Rows[i]["IdPromociones"].ToString();
                    }
                    else
                    {
                        promociones = promociones + "," + dtAux1.Rows[i]["IdPromociones"].ToString();
                    }
                }
                idpromociones = "";
                for (i = 0; i < dtPremiosCupon_O.Rows.Count; i++)
                {
                    if (idpromociones == "")
                        idpromociones = dtPremiosCupon_O.Rows[i]["IDPROMOCIONES"].ToString();
                    else
                        idpromociones = idpromociones + "," + dtPremiosCupon_O.Rows[i]["IDPROMOCIONES"].ToString();

                    if (promociones == "")
                        promociones = dtPremiosCupon_O.Rows[i]["IDPROMOCIONES"].ToString();
                    else
                        promociones = promociones + "," + dtPremiosCupon_O.Rows[i]["IDPROMOCIONES"].ToString();
                }
                DtPromocionesAux1.DefaultView.RowFilter = "idPromociones in(" + promociones + ")";
                DtPromocionesAux1 = DtPromocionesAux1.DefaultView.ToTable();
                if (idpromociones == "")
                    DtPromocionesAux1.DefaultView.RowFilter = "TODOS_CLIENTES='N'";
                else
                    DtPromocionesAux1.DefaultView.RowFilter = "TODOS_CLIENTES='N' or IDPROMOCIONES IN(" + idpromociones + ")";
                DtPromocionesAux1 = DtPromocionesAux1.DefaultView.ToTable();
                // Each ToTable replaces DtPromocionesAux1 with a new table, so the three filters
                // apply one after another.
                DtPromocionesAux1.DefaultView.RowFilter = "REQUIERECUPLABORATORIO='S'";
                DtPromocionesAux1 = DtPromocionesAux1.DefaultView.ToTable();

                promociones = "";
                for (i = 0; i < DtPromocionesAux1.Rows.Count; i++)
                {
                    if (promociones == "")
                    {
                        promociones = DtPromocionesAux1.Rows[i]["idPromociones"].ToString();
                    }
                    else
                    {
                        promociones = promociones + "," + DtPromocionesAux1.Rows[i]["idPromociones"].ToString();
                    }
                }

                // Rows.Clear empties the dtAux1 table object in place, so any other reference to
                // that same object also sees it empty.
                if (promociones != "")
                {
                    DtAux1.DefaultView.RowFilter = "idpromociones in(" + promociones + ")";
                    DtAux1 = DtAux1.DefaultView.ToTable();
                }
                else
                {
                    DtAux1.Rows.Clear();
                }
            }
        }
        /// <summary>
        /// Metodo para confirmar los cupones para los clientes especificos.
        /// </summary>
        public void ConfirmarCuponClientesEspecificos(DataTable dtPromocionesRequisitosAux, DataTable dtRequisitoPrevio, DataTable dtArticulosCupon,
           DataTable dtPremiosAux,  DataTable dtPremiosCupon_O, DataTable dtPromocionesAux,
           DataTable dtAux2,   DataGridView dgDetalle)
        {
            // Runs in three stages. First it asks the cashier about each coupon row's prior
            // requirement. Then it copies the answers into dtAux2 and rebuilds the coupon table
            // from it. Finally it adds rows for the coupon prizes in dtPremiosCupon_O with
            // TieneCupon 'S'. Parameters reassigned inside point to new tables afterwards, so
            // later changes through them do not reach the caller's objects; changes made before a
            // reassignment do.
            int i, j;
            string idpremiosCupon = "";
            string RequisitoCupon = "";
            DataTable dtPremiosCuponAux = new DataTable();
            Promociones.Reportes.frmMensajeRequisitoPrevio frmReqPre;
            DataTable dtPromocionesRequisitos1;
            bool exis = false;
            DataRow drAux;

            DialogResult dlgYesNo = DialogResult.Yes;
                // Each coupon row's promotion is looked up in PV_PROMOCIONES, and Rows[0] requires
                // that id to be present there.
                dtPromocionesRequisitos1 = dsTablasPromo.Tables["PV_PROMOCIONES"].Copy();
                for (i = 0; i < dtArticulosCupon.Rows.Count; i++)
                {
                    dtPromocionesRequisitos1.DefaultView.RowFilter = "IDPROMOCIONES=" + dtArticulosCupon.Rows[i]["IDPROMOCIONES"].ToString();
                    dtPromocionesRequisitosAux = dtPromocionesRequisitos1.DefaultView.ToTable();
                    // IDREQUISITOPREVIO selects the message naming what the customer must show;
                    // its Descripcion is placed in the question.
                    dtRequisitoPrevio = consultaPromociones.ObtenerPROMOCIONES_MENSAJECUPON(dtPromocionesRequisitosAux.Rows[0]["IDREQUISITOPREVIO"].ToString());
                    if (dtRequisitoPrevio.Rows.Count > 0)
                    {
                        RequisitoCupon = dtArticulosCupon.Rows[i]["NombrePromocion"].ToString() + "\r\n";
                        if (dtArticulosCupon.Rows[i]["NombrePromocion"].ToString() != dtArticulosCupon.Rows[i]["NombrePremio"].ToString())
                            RequisitoCupon = RequisitoCupon + "Artículo: " + dtArticulosCupon.Rows[i]["NombrePremio"].ToString();
                        RequisitoCupon = RequisitoCupon + "\r\n\r\n¿El cliente tiene " + dtRequisitoPrevio.Rows[0]["Descripcion"].ToString() + "?";
                        frmReqPre = new Promociones.Reportes.frmMensajeRequisitoPrevio();
                        frmReqPre.msg = RequisitoCupon;
                        // ShowDialog blocks until the cashier answers; the form's YESNO value is
                        // then read as the answer.
                        frmReqPre.ShowDialog();
                        dlgYesNo = frmReqPre.YESNO;
                        if (dlgYesNo == DialogResult.Yes)
                        {
                            dtArticulosCupon.Rows[i]["TieneCupon"] = "S";
                            // A single-use promotion (UNICA_PROMOCION='S') confirmed by the
                            // cashier narrows the coupon and prize tables to that promotion alone.
                            if (dtArticulosCupon.Rows[i]["UNICA_PROMOCION"].ToString() == "S")
                            {
                                dlgYesNo = DialogResult.Yes;
                                if (dlgYesNo == DialogResult.Yes)
                                {
                                    string idPromocionUnica = dtArticulosCupon.Rows[i]["IDPROMOCIONES"].ToString();
                                    // i is moved to the position of the current row in the narrowed table.
                                    int filaActual = i;
                                    // Example: rows with ids 4, 6, 4, 6 and i=2 confirming
                                    // promotion 4. Row 1 belongs to another promotion, so i drops
                                    // to 1. The narrowed table holds the two rows of promotion 4
                                    // and index 1 is the current one, so the loop's i++ ends the
                                    // stage.
                                    for (j = 0; j < filaActual; j++)
                                        if (dtArticulosCupon.Rows[j]["IDPROMOCIONES"].ToString() != idPromocionUnica) i--;
                                    dtArticulosCupon.DefaultView.RowFilter = "IDPROMOCIONES IN(" + idPromocionUnica + ")";
                                    dtArticulosCupon = dtArticulosCupon.DefaultView.ToTable().Copy();
                                    dtPremiosAux.DefaultView.RowFilter = "IDPROMOCIONES IN(" + idPromocionUnica + ")";
                                    dtPremiosAux = dtPremiosAux.DefaultView.ToTable().Copy();
                                }
                                else
                                {
                                    dtArticulosCupon.Rows[i]["TieneCupon"] = "N";
                                }
                            }
                        }
                        else
                        {
                            dtArticulosCupon.Rows[i]["TieneCupon"] = "N";
                        }
                    }
                    else return;
                }
            // Copies each answer onto the dtAux2 row that has the same promotion id and
            // codigoPremio.
            for (i = 0; i < dtAux2.Rows.Count; i++)
            {
                for (j = 0; j < dtArticulosCupon.Rows.Count; j++)
                {
                    if (dtArticulosCupon.Rows[j]["Idpromociones"].ToString() == dtAux2.Rows[i]["Idpromociones"].ToString() 
                        && dtArticulosCupon.Rows[j]["codigoPremio"].ToString() == dtAux2.Rows[i]["codigoPremio"].ToString())
                    {
                        dtAux2.Rows[i]["TieneCupon"] = dtArticulosCupon.Rows[j]["TieneCupon"].ToString();
                    }
                }
            }

            if (dtAux2.Rows.Count > 0)
            {
                // Copy followed by Clear gives an empty table with the coupon table's columns; it
                // stays empty when there are no coupon prize ids.
                dtPremiosCuponAux = dtArticulosCupon.Copy();
                dtPremiosCuponAux.Rows.Clear();
                idpremiosCupon = "";
                // Example: prizes for promotions 9 and 9 give "9,9", which selects every coupon
                // row of promotion 9.
                for (i = 0; i < dtPremiosCupon_O.Rows.Count; i++)
                {
                    if (idpremiosCupon == "")
                        idpremiosCupon = dtPremiosCupon_O.Rows[i]["IDPROMOCIONES"].ToString();
                    else
                        idpremiosCupon = idpremiosCupon + "," + dtPremiosCupon_O.Rows[i]["IDPROMOCIONES"].ToString();
                }                
                if (idpremiosCupon != "")
                {
                    dtArticulosCupon.DefaultView.RowFilter = "IDPROMOCIONES IN(" + idpremiosCupon + ")";
                    dtPremiosCuponAux = dtArticulosCupon.DefaultView.ToTable().Copy();
                }
                // From here on dtArticulosCupon holds the rows of dtAux2 plus the coupon rows.
                DataTable dtFilasAux2 = dtAux2.Copy();
                // dtPremiosCuponAux was copied out first, because Clear discards the rows it was
                // taken from.
                dtArticulosCupon.Rows.Clear();
                for (i = 0; i < dtFilasAux2.Rows.Count; i++)
                {
                    dtArticulosCupon.ImportRow(dtFilasAux2.Rows[i]);
                }
                if (dtPremiosCuponAux.Rows.Count > 0)
                {
                    for (i = 0; i < dtPremiosCuponAux.Rows.Count; i++)
                    {
                        dtArticulosCupon.ImportRow(dtPremiosCuponAux.Rows[i]);
                    }
                }
            }
            // Every coupon prize gets rows marked TieneCupon 'S'. A 'V' prize measured in '%'
            // expands into one row per sale article the promotion covers, and other 'V' prizes add
            // one row. Remaining prizes add a row only when that promotion and article pair is not
            // already present.
            if (dtPremiosCupon_O.Rows.Count > 0)
            {
                dtPromocionesAux = dsTablasPromo.Tables["PV_PROMOCIONES"].Copy();
                for (i = 0; i < dtPremiosCupon_O.Rows.Count; i++)
                {
                    dtPromocionesAux.DefaultView.RowFilter = "idPromociones=" + dtPremiosCupon_O.Rows[i]["Idpromociones"].ToString();
                    // dtAux2 is reused for the PV_PROMOCIONES row of this prize's promotion, whose
                    // NOMBRE_PROMOCION labels the new rows.
                    dtAux2 = dtPromocionesAux.DefaultView.ToTable().Copy();

                    if (dtPremiosCupon_O.Rows[i]["tipoArticulo"].ToString() == "V")
                    {
                        // The special-article lookup must return at least one row, since UMEDIDA
                        // and descripcion are read from Rows[0].
                        dtPromocionesRequisitos1 = consultaPromociones.ObtenerPROMOCIONES_ARTICULOSPECIALES(dtPremiosCupon_O.Rows[i]["codigoArticulo"].ToString());
                        if (dtPromocionesRequisitos1.Rows[0]["UMEDIDA"].ToString() == "%")
                        {
                            dtPromocionesRequisitos1 = obtenerArticulosAplicarDescuento(dtAux2.Rows[0],dgDetalle);
                            esClienteEspecifico = true;
                            
                            for (j = 0; j < dtPromocionesRequisitos1.Rows.Count; j++)
                            {
                                DataRow drNuevaFila = dtArticulosCupon.NewRow();
                                drNuevaFila["idPromociones"] = dtPremiosCupon_O.Rows[i]["Idpromociones"].ToString();
                                drNuevaFila["tipoPremio"] = dtPremiosCupon_O.Rows[i]["tipoArticulo"].ToString();
                                drNuevaFila["NombrePromocion"] = dtAux2.Rows[0]["NOMBRE_PROMOCION"].ToString();
                                drNuevaFila["CodigoPremio"] = dtPromocionesRequisitos1.Rows[j]["codigo"].ToString();
                                drNuevaFila["NombrePremio"] = dtPromocionesRequisitos1.Rows[j]["descripcion"].ToString();
                                drNuevaFila["TieneCupon"] = "S";
                                dtArticulosCupon.Rows.Add(drNuevaFila);
                            }
                            
                        }
                        else
                        {
                            DataRow drNuevaFila = dtArticulosCupon.NewRow();
                            drNuevaFila["idPromociones"] = dtPremiosCupon_O.Rows[i]["Idpromociones"].ToString();
                            drNuevaFila["tipoPremio"] = dtPremiosCupon_O.Rows[i]["tipoArticulo"].ToString();
                            drNuevaFila["NombrePromocion"] = dtAux2.Rows[0]["NOMBRE_PROMOCION"].ToString();
                            drNuevaFila["CodigoPremio"] = dtPremiosCupon_O.Rows[i]["codigoArticulo"].ToString();
                            drNuevaFila["NombrePremio"] = dtPromocionesRequisitos1.Rows[0]["descripcion"].ToString();
                            drNuevaFila["TieneCupon"] = "S";
                            dtArticulosCupon.Rows.Add(drNuevaFila);
                        }
                    }
                    else
                    {
                        dtPromocionesRequisitos1 = consultaPromociones.ObtenerPROMOCIONES_ARTICULOS(dtPremiosCupon_O.Rows[i]["codigoArticulo"].ToString());
                        exis = false;
                        for (int y = 0; y < dtArticulosCupon.Rows.Count; y++)
                        {
                            if (dtArticulosCupon.Rows[y]["idPromociones"].ToString() == dtPremiosCupon_O.Rows[i]["Idpromociones"].ToString()
                                && dtArticulosCupon.Rows[y]["CodigoPremio"].ToString() == dtPremiosCupon_O.Rows[i]["codigoArticulo"].ToString())
                            {
                                exis = true;
                                break;
                            }
                        }
                        if (!exis)
                        {
                            drAux = dtArticulosCupon.NewRow();
                            drAux["idPromociones"] = dtPremiosCupon_O.Rows[i]["Idpromociones"].ToString();
                            drAux["tipoPremio"] = dtPremiosCupon_O.Rows[i]["tipoArticulo"].ToString();
                            drAux["NombrePromocion"] = dtAux2.Rows[0]["NOMBRE_PROMOCION"].ToString();
                            drAux["CodigoPremio"] = dtPremiosCupon_O.Rows[i]["codigoArticulo"].ToString();
                            drAux["NombrePremio"] = dtPromocionesRequisitos1.Rows[0]["descripcion"].ToString();
                            drAux["TieneCupon"] = "S";
                            dtArticulosCupon.Rows.Add(drAux);
                        }
                    }
                }
            }
        }

        public void ConfirmarCuponTodosClientes(DataTable dtArticulosCupon, DataTable dtRequisitoPrevio, 
            DataTable dtPremiosAux, int i)
        {
            // Asks the requirement question for coupon row i when dtRequisitoPrevio holds a
            // message, marking TieneCupon 'S' or 'N'; with no message it does nothing. The
            // single-use check reads row 0 of the field dtAux1, which must hold that row's
            // promotion. The narrowing reassigns only the parameters, so the caller keeps its full
            // tables, but the TieneCupon write made before it is visible to the caller.
            string RequisitoCupon = "";
            Promociones.Reportes.frmMensajeRequisitoPrevio frmReqPre;
            DialogResult dlgYesNo = DialogResult.Yes;
            if (dtRequisitoPrevio.Rows.Count > 0)
            {
                RequisitoCupon = dtArticulosCupon.Rows[i]["NombrePromocion"].ToString() + "\r\n";
                if (dtArticulosCupon.Rows[i]["NombrePromocion"].ToString() != dtArticulosCupon.Rows[i]["NombrePremio"].ToString())
                    RequisitoCupon = RequisitoCupon + "Artículo: " + dtArticulosCupon.Rows[i]["NombrePremio"].ToString();
                RequisitoCupon = RequisitoCupon + "\r\n\r\n¿El cliente tiene " + dtRequisitoPrevio.Rows[0]["Descripcion"].ToString() + "?";
                frmReqPre = new Promociones.Reportes.frmMensajeRequisitoPrevio();
                frmReqPre.msg = RequisitoCupon;
                frmReqPre.ShowDialog();
                dlgYesNo = frmReqPre.YESNO;
                if (dlgYesNo == DialogResult.Yes)
                {
                    dtArticulosCupon.Rows[i]["TieneCupon"] = "S";
                    if (dtAux1.Rows[0]["UNICA_PROMOCION"].ToString() == "S")
                    {
                        dlgYesNo = DialogResult.Yes;
                        if (dlgYesNo == DialogResult.Yes)
                        {
                            dtArticulosCupon.DefaultView.RowFilter = "IDPROMOCIONES IN(" + dtAux1.Rows[0]["IDPROMOCIONES"].ToString() + ")";
                            dtArticulosCupon = dtArticulosCupon.DefaultView.ToTable().Copy();
                            dtPremiosAux.DefaultView.RowFilter = "IDPROMOCIONES IN(" + dtAux1.Rows[0]["IDPROMOCIONES"].ToString() + ")";
                            dtPremiosAux = dtPremiosAux.DefaultView.ToTable().Copy();
                        }
                        else
                            dtArticulosCupon.Rows[i]["TieneCupon"] = "N";
                    }
                }
                else
                {
                    dtArticulosCupon.Rows[i]["TieneCupon"] = "N";
                }
            }
            else
            {
            }
        }

        public void ConfirmarCuponTodosClientes(ref DataTable dtArticulosCupon, DataTable dtPremiosAux, DataTable dtPromocionesAux,
            DataTable dtPromocionesRequisitos, bool esDesdeCedula, DataTable dtAux2, DataTable dtAux1)
        {
            // Builds one question row per coupon row that needs one and hands them all, with the
            // coupon, prize, promotion and requirement tables, to frmRequisitoPrevio shown
            // modally. Each requisitosCupon row carries the promotion id and name, the question
            // text, a poseerequisito flag starting false, TieneCupon 'N' and whether the promotion
            // is single-use.
            DataTable requisitosCupon = new DataTable();
            requisitosCupon.Columns.Add("idpromociones");
            requisitosCupon.Columns.Add("nombrepromocion");
            requisitosCupon.Columns.Add("requisito");
            requisitosCupon.Columns.Add("poseerequisito", typeof(bool));
            requisitosCupon.Columns.Add("TieneCupon");
            requisitosCupon.Columns.Add("Unica");

            DataRow drAux;
            DataTable dtPromocionesRequisitos1, dtRequisitoPrevio, dtPromocionesRequisitosAux;
            bool unica = false;
            requisitosCupon.Rows.Clear();
            for (int i = 0; i < dtArticulosCupon.Rows.Count; i++)
            {
                unica = false;
                drAux = requisitosCupon.NewRow();

                // dtAux1 receives this coupon row's promotion row. When the promotion is missing
                // from dtPromocionesAux, the answer is taken from the matching dtAux2 row instead.
                dtPromocionesAux.DefaultView.RowFilter = "idpromociones=" + dtArticulosCupon.Rows[i]["idPromociones"].ToString();
                dtAux1 = dtPromocionesAux.DefaultView.ToTable().Copy();

                dtPromocionesRequisitos.DefaultView.RowFilter = "IDPROMOCIONES=" + dtArticulosCupon.Rows[i]["IDPROMOCIONES"].ToString();
                dtPromocionesRequisitos1 = dtPromocionesRequisitos.DefaultView.ToTable();
                
                // The requirement lookup uses the first row of the promotion in
                // dtPromocionesRequisitos, which must exist.
                dtRequisitoPrevio = consultaPromociones.ObtenerPROMOCIONES_MENSAJECUPON(dtPromocionesRequisitos1.Rows[0]["IDREQUISITOPREVIO"].ToString());

                if (dtAux1.Rows.Count > 0)
                {
                    // A single-use promotion always gets a question row with Unica 'S'.
                    // dtPremiosAux is narrowed to it locally, and that narrowed table is the one
                    // the form receives.
                    if (dtAux1.Rows[0]["UNICA_PROMOCION"].ToString() == "S")
                    {
                        // Setting RowFilter only changes the DefaultView, so Rows[i] in the loop
                        // still walks every row of dtArticulosCupon.
                        dtArticulosCupon.DefaultView.RowFilter = "IDPROMOCIONES IN(" + dtAux1.Rows[0]["IDPROMOCIONES"].ToString() + ")";
                        dtPromocionesRequisitosAux = dtArticulosCupon.DefaultView.ToTable().Copy();
                        dtPremiosAux.DefaultView.RowFilter = "IDPROMOCIONES IN(" + dtAux1.Rows[0]["IDPROMOCIONES"].ToString() + ")";
                        dtPremiosAux = dtPremiosAux.DefaultView.ToTable().Copy();

                        drAux["idpromociones"] = dtAux1.Rows[0]["IDPROMOCIONES"].ToString();
                        drAux["nombrepromocion"] = dtPromocionesRequisitosAux.Rows[0]["nombrepromocion"].ToString();
                        drAux["requisito"] = dtRequisitoPrevio.Rows[0]["Descripcion"].ToString() + "?";
                        drAux["poseerequisito"] = false;
                        drAux["TieneCupon"] = "N";
                        drAux["Unica"] = "S";
                        requisitosCupon.Rows.Add(drAux);
                        unica = true;
                    }
                    if ((dtAux1.Rows[0]["TODOS_CLIENTES"].ToString() == "S" || esDesdeCedula) && !unica)
                    {
                        drAux["idpromociones"] = dtAux1.Rows[0]["IDPROMOCIONES"].ToString();
                        drAux["nombrepromocion"] = dtArticulosCupon.Rows[i]["nombrepromocion"].ToString();
                        drAux["requisito"] = dtRequisitoPrevio.Rows[0]["Descripcion"].ToString() + "?";
                        drAux["poseerequisito"] = false;
                        drAux["TieneCupon"] = "N";
                        drAux["Unica"] = "N";
                        requisitosCupon.Rows.Add(drAux);
                    }
                    else
                    {
                        // The else branch is also reached for single-use promotions, and the
                        // !unica test leaves their rows untouched.
                        if (!unica)
                            dtArticulosCupon.Rows[i]["TieneCupon"] = "C";
                    }
                }
                else
                {
                    for (int j = 0; j < dtAux2.Rows.Count; j++)
                    {
                        if (dtArticulosCupon.Rows[i]["Idpromociones"].ToString() == dtAux2.Rows[j]["Idpromociones"].ToString() 
                        && dtArticulosCupon.Rows[i]["codigoPremio"].ToString() == dtAux2.Rows[j]["codigoPremio"].ToString())
                        {
                            dtArticulosCupon.Rows[i]["TieneCupon"] = dtAux2.Rows[j]["TieneCupon"].ToString();
                            break;
                        }
                    }
                }
            }

            // The form gets the same dtArticulosCupon object the caller passed by ref, since this
            // method never reassigns it. dtPremiosAux may be the narrowed copy from a single-use
            // promotion.
            Promociones.Reportes.frmRequisitoPrevio frmReqPreNuevo = new Promociones.Reportes.frmRequisitoPrevio(dtArticulosCupon, dtPremiosAux
                , dtPromocionesAux, dtPromocionesRequisitos, requisitosCupon);

            frmReqPreNuevo.ShowDialog();
        }

        public void CambiarEstadoValorCupon(DataTable dtPremiosAux, DataTable dtArticulosCupon)
        {
            // Copies each coupon answer into dtPremiosAux.TIENECUPON, matching IDPROMOCIONES with
            // idPromociones and codigoArticulo with CodigoPremio. The first match wins, and prize
            // rows with no match keep their previous value.
            for (int i = 0; i < dtPremiosAux.Rows.Count; i++)
            {
                for (int w = 0; w < dtArticulosCupon.Rows.Count; w++)
                {
                    if (dtPremiosAux.Rows[i]["IDPROMOCIONES"].ToString() == dtArticulosCupon.Rows[w]["idPromociones"].ToString() 
                        && dtPremiosAux.Rows[i]["codigoArticulo"].ToString() == dtArticulosCupon.Rows[w]["CodigoPremio"].ToString())
                    {
                        dtPremiosAux.Rows[i]["TIENECUPON"] = dtArticulosCupon.Rows[w]["TieneCupon"].ToString();
                        break;
                    }
                }
            }
        }

        public void existeCupon(DataTable dtPremiosAux, DataTable dtArticulosCupon, int i)
        {
            // Leaves in DtAuxCupon the coupon rows of the promotion in prize row i. With no coupon
            // rows at all, it becomes a new table without columns, so only its Rows.Count is
            // meaningful.
            if (dtArticulosCupon.Rows.Count > 0)
            {
                dtArticulosCupon.DefaultView.RowFilter = "idPromociones=" + dtPremiosAux.Rows[i]["idPromociones"].ToString();
                DtAuxCupon = dtArticulosCupon.DefaultView.ToTable().Copy();
            }
            else
            {
                DtAuxCupon = new DataTable();
            }
        }

        public void CasePromocionCont(DataTable dtDescuentosTabla, DataTable dtDescuentosTabla2, DataTable dtPremiosAux, string tipoDescuento, string porcentajeDescuentoFijo, int i)
        {
            // For every article in dtArticulosDescuentos, adds one row to dtDescuentosTabla and a
            // matching row with a porcentaje to dtDescuentosTabla2; both carry prize row i's
            // promotion id and name. tipoDescuento "F" uses porcentajeDescuentoFijo for every row,
            // and any other value copies prize row i's Cantidad. Example: two articles with tipo
            // "F" and fixed "10" add two rows to each table, each second-table row with porcentaje
            // "10".
            DataRow drNuevaFila;
            for (int j = 0; j < dtArticulosDescuentos.Rows.Count; j++)
            {
                drNuevaFila = dtDescuentosTabla.NewRow();
                drNuevaFila["IDPROMOCIONES"] = dtPremiosAux.Rows[i]["IDPROMOCIONES"].ToString();
                drNuevaFila["CODIGOPRODUCTO"] = dtArticulosDescuentos.Rows[j]["CODIGOARTICULO"].ToString();
                drNuevaFila["NOMBREPROMOCION"] = dtPremiosAux.Rows[i]["NOMBREPROMOCION"].ToString();
                drNuevaFila["Nombre"] = dtArticulosDescuentos.Rows[j]["Nombre"].ToString();
                drNuevaFila["Cantidad"] = dtArticulosDescuentos.Rows[j]["Cantidad"].ToString();
                dtDescuentosTabla.Rows.Add(drNuevaFila);

                //Tabla para el faltante
                drNuevaFila = dtDescuentosTabla2.NewRow();
                drNuevaFila["IDPROMOCIONES"] = dtPremiosAux.Rows[i]["IDPROMOCIONES"].ToString();
                drNuevaFila["CODIGOPRODUCTO"] = dtArticulosDescuentos.Rows[j]["CODIGOARTICULO"].ToString();
                drNuevaFila["NOMBREPROMOCION"] = dtPremiosAux.Rows[i]["NOMBREPROMOCION"].ToString();
                drNuevaFila["Nombre"] = dtArticulosDescuentos.Rows[j]["Nombre"].ToString();
                drNuevaFila["Cantidad"] = dtArticulosDescuentos.Rows[j]["Cantidad"].ToString();
                if (tipoDescuento == "F")
                    drNuevaFila["porcentaje"] = porcentajeDescuentoFijo;
                else
                    drNuevaFila["porcentaje"] = dtPremiosAux.Rows[i]["Cantidad"].ToString();

                dtDescuentosTabla2.Rows.Add(drNuevaFila);
            }
 
        }

        public void ObtenerCodigosArticulosFacturacion(DataGridView dgDetalle)
        {
            lineasDetalle = new string[dgDetalle.Rows.Count, 3];
            codigosDetalle = "";
            for (int i = 0; i < dgDetalle.Rows.Count; i++)
            {
                // An empty codigosDetalle marks the first row, which starts each list instead of
                // appending to it with a comma.
                if (codigosDetalle == "")
                {
                    codigosDetalle = "'" + dgDetalle.Rows[i].Cells["codarticulo"].Value.ToString() + "'";
                    clasesDetalle = dgDetalle.Rows[i].Cells["idClase"].Value.ToString();
                    lineasDetalle[i, 0] = dgDetalle.Rows[i].Cells["codarticulo"].Value.ToString();
                    lineasDetalle[i, 1] = dgDetalle.Rows[i].Cells["idClase"].Value.ToString();
                    lineasDetalle[i, 2] = dgDetalle.Rows[i].Cells["idLinea"].Value.ToString();
                    nivelesDetalle = dgDetalle.Rows[i].Cells["cod_nivel"].Value.ToString();
                }
                else
                {
                    codigosDetalle = codigosDetalle + ",'" + dgDetalle.Rows[i].Cells["codarticulo"].Value.ToString() + "'";
                    clasesDetalle = clasesDetalle + "," + dgDetalle.Rows[i].Cells["idClase"].Value.ToString();
                    lineasDetalle[i, 0] = dgDetalle.Rows[i].Cells["codarticulo"].Value.ToString();
                    lineasDetalle[i, 1] = dgDetalle.Rows[i].Cells["idClase"].Value.ToString();
                    lineasDetalle[i, 2] = dgDetalle.Rows[i].Cells["idLinea"].Value.ToString();
                    nivelesDetalle = nivelesDetalle + "," + dgDetalle.Rows[i].Cells["cod_nivel"].Value.ToString();
                }
            }
        }

        public void ObtenerIdPromociones_artConfirmarCupon(DataTable dtPremiosAux, List<string> idPromociones)
        {
            // Same first-seen, no-repeat append as CodigoProductos, applied to IDPROMOCIONES;
            // entries already in the list are kept.
            int i, j;
            bool exis = false;
            for (i = 0; i < dtPremiosAux.Rows.Count; i++)
            {
                exis = false;
                for (j = 0; j < idPromociones.Count; j++)
                {
                    if (idPromociones[j] == dtPremiosAux.Rows[i]["IDPROMOCIONES"].ToString())
                    {
                        exis = true;
                        break;
                    }
                }
                if (!exis)
                {
                    idPromociones.Add(dtPremiosAux.Rows[i]["IDPROMOCIONES"].ToString());
                }
            }
        }

        public void ObtenerArticulosParticipantes(string idProm)
        {
            // idProm is pasted into IN(...), so it must be a comma list such as "5,9". Each table
            // is copied before filtering. TBL_NIVELES is copied whole because levels are matched
            // later by depth, not by promotion.
            dtArt = dsTablasPromo.Tables["PV_PROMOCIONES_ARTICULOS"].Copy();
            dtArt.DefaultView.RowFilter = "IDPROMOCIONES IN(" + idProm + ")";
            dtArt = dtArt.DefaultView.ToTable();
            dtArtClase = dsTablasPromo.Tables["PV_PROMOCIONES_CLASES"].Copy();
            dtArtClase.DefaultView.RowFilter = "IDPROMOCIONES in(" + idProm + ")";
            dtArtClase = dtArtClase.DefaultView.ToTable();
            dtArtLinea = dsTablasPromo.Tables["PV_PROMOCIONES_LINEAS"].Copy();
            dtArtLinea.DefaultView.RowFilter = "IDPROMOCIONES IN(" + idProm + ")";
            dtArtLinea = dtArtLinea.DefaultView.ToTable();
            dtArtSegmento = dsTablasPromo.Tables["PV_PROMOCIONES_SEGMENTOS"].Copy();
            dtArtSegmento.DefaultView.RowFilter = "IDPROMOCIONES IN(" + idProm + ")";
            dtArtSegmento = dtArtSegmento.DefaultView.ToTable();
            dtTBL_NIVELES = dsTablasPromo.Tables["TBL_NIVELES"].Copy();
        }

        public void crearColumnasDTArticuloCupon(DataTable dtArticulosCupon)
        {
            //Agregar columna
            if (!dtArticulosCupon.Columns.Contains("idPromociones")) dtArticulosCupon.Columns.Add("idPromociones");
            //Agregar columna
            if (!dtArticulosCupon.Columns.Contains("tipoPremio")) dtArticulosCupon.Columns.Add("tipoPremio");
            //Agregar columna
            if (!dtArticulosCupon.Columns.Contains("NombrePromocion")) dtArticulosCupon.Columns.Add("NombrePromocion");
            //Agregar columna
            if (!dtArticulosCupon.Columns.Contains("CodigoPremio")) dtArticulosCupon.Columns.Add("CodigoPremio");
            //Agregar columna
            if (!dtArticulosCupon.Columns.Contains("NombrePremio")) dtArticulosCupon.Columns.Add("NombrePremio");
            //Agregar columna
            if (!dtArticulosCupon.Columns.Contains("TieneCupon")) dtArticulosCupon.Columns.Add("TieneCupon");
        }

        public void ArticulosDefinidos(DataTable dtAuxPremio1, DataTable dtArticulosCupon, List<string> idPromociones, int i, DataTable dtPremiosAux, DataGridView dgDetalle)
        {
            // Adds the arte_tipo_articulo column if it is missing. Then, for each prize in
            // dtAuxPremio1, adds coupon rows with TieneCupon 'N' under promotion idPromociones[i],
            // labelled with dtPremiosAux row 0's promotion name.
            if (!dtArticulosCupon.Columns.Contains("arte_tipo_articulo")) dtArticulosCupon.Columns.Add("arte_tipo_articulo");
            int y;
            DataRow drNuevaFila;
            for (int x = 0; x < dtAuxPremio1.Rows.Count; x++)
            {
                if (dtAuxPremio1.Rows[x]["TIPOARTICULO"].ToString() == "V")
                {
                    dtPremioVR = consultaPromociones.ObtenerPROMOCIONES_ARTICULOSPECIALES(dtAuxPremio1.Rows[x]["CodigoArticulo"].ToString());
                    // For a percentage prize, only the first row of the field dtAux1 becomes a
                    // coupon row, and x is pushed to the end so the remaining prizes are not
                    // processed either. With dtAux1 empty, nothing is added and the loop goes on.
                    // An 'F' article type replaces the prize name with the promotion name.
                    if (dtPremioVR.Rows[0]["UMEDIDA"].ToString() == "%")
                    {
                        for (y = 0; y < dtAux1.Rows.Count; y++)
                        {
                            drNuevaFila = dtArticulosCupon.NewRow();
                            drNuevaFila["idPromociones"] = idPromociones[i];
                            drNuevaFila["tipoPremio"] = dtAuxPremio1.Rows[x]["tipoArticulo"].ToString();
                            drNuevaFila["NombrePromocion"] = dtPremiosAux.Rows[0]["NOMBRE_PROMOCION"].ToString();
                            drNuevaFila["CodigoPremio"] = dtAux1.Rows[y]["codigo"].ToString();
                            drNuevaFila["NombrePremio"] = dtAux1.Rows[y]["descripcion"].ToString();
                            drNuevaFila["TieneCupon"] = "N";
                            drNuevaFila["arte_tipo_articulo"] = "";
                            if (dtPremioVR.Rows[0]["arte_tipo_articulo"].ToString() == "F")
                            {
                                drNuevaFila["arte_tipo_articulo"] = "F";
                                drNuevaFila["NombrePremio"] = dtPremiosAux.Rows[0]["NOMBRE_PROMOCION"].ToString();
                                dtArticulosCupon.Rows.Add(drNuevaFila);
                                x = dtAuxPremio1.Rows.Count; break;
                            }
                            dtArticulosCupon.Rows.Add(drNuevaFila);
                            x = dtAuxPremio1.Rows.Count;
                            break;
                        }
                    }
                    else
                    {
                        drNuevaFila = dtArticulosCupon.NewRow();
                        drNuevaFila["idPromociones"] = idPromociones[i];
                        drNuevaFila["tipoPremio"] = dtAuxPremio1.Rows[x]["tipoArticulo"].ToString();
                        drNuevaFila["NombrePromocion"] = dtPremiosAux.Rows[0]["NOMBRE_PROMOCION"].ToString();
                        drNuevaFila["CodigoPremio"] = dtPremioVR.Rows[0]["codigo"].ToString();
                        drNuevaFila["NombrePremio"] = dtPremioVR.Rows[0]["descripcion"].ToString();
                        drNuevaFila["TieneCupon"] = "N";
                        dtArticulosCupon.Rows.Add(drNuevaFila);
                    }
                }
                else
                {
                    // Other prize types use the article lookup and are skipped when it returns no
                    // rows.
                    dtPremioVR = consultaPromociones.ObtenerPROMOCIONES_ARTICULOS(dtAuxPremio1.Rows[x]["CodigoArticulo"].ToString());
                    if (dtPremioVR.Rows.Count > 0)
                    {
                        drNuevaFila = dtArticulosCupon.NewRow();
                        drNuevaFila["idPromociones"] = idPromociones[i];
                        drNuevaFila["tipoPremio"] = dtAuxPremio1.Rows[x]["tipoArticulo"].ToString();
                        drNuevaFila["NombrePromocion"] = dtPremiosAux.Rows[0]["NOMBRE_PROMOCION"].ToString();
                        drNuevaFila["CodigoPremio"] = dtPremioVR.Rows[0]["codigo"].ToString();
                        drNuevaFila["NombrePremio"] = dtPremioVR.Rows[0]["descripcion"].ToString();
                        drNuevaFila["TieneCupon"] = "N";
                        dtArticulosCupon.Rows.Add(drNuevaFila);
                    }
                }
            }
        }

        public void artConfirmarCuponCaseC(DataTable dtPromAux, DataTable dtPremiosAux, List<string> idPromociones, DataTable dtAuxPremio1,
            DataGridView dgDetalle, DataTable dtArticulosCupon, int i, DataTable dtAuxPremio)
        {
            // Needs dtArtClase from ObtenerArticulosParticipantes and clasesDetalle from
            // ObtenerCodigosArticulosFacturacion. It leaves in the field dtAux1 the class rows of
            // promotion idPromociones[i] that occur in the sale. The incoming dtPremiosAux and
            // dtAuxPremio1 are replaced by that promotion's rows from dtPromAux and dtAuxPremio.
            string codClase = "";
            if (!dtArticulosCupon.Columns.Contains("arte_tipo_articulo")) dtArticulosCupon.Columns.Add("arte_tipo_articulo");
            dtArtClase.DefaultView.RowFilter = "IDPROMOCIONES=" + idPromociones[i];
            dtAux1 = dtArtClase.DefaultView.ToTable();
            dtPromAux.DefaultView.RowFilter = "IDPROMOCIONES=" + idPromociones[i];
            dtPremiosAux = dtPromAux.DefaultView.ToTable().Copy();
            dtAuxPremio.DefaultView.RowFilter = "IDPROMOCIONES=" + idPromociones[i];
            dtAuxPremio1 = dtAuxPremio.DefaultView.ToTable();
            if (dtAuxPremio1.Rows.Count > 0)
            {
                // Example: clasesDetalle "3,5" with promotion classes 5 and 9 keeps the class 5
                // row. If no promotion class occurs in the sale, no prize row is added.
                dtAux1.DefaultView.RowFilter = "Clase in(" + clasesDetalle + ")";
                dtAux1 = dtAux1.DefaultView.ToTable();
                if (dtAux1.Rows.Count > 0)
                {
                    DataTable dtConsVR;
                    DataRow drNuevaFila;
                    for (int x = 0; x < dtAuxPremio1.Rows.Count; x++)
                    {
                        if (dtAuxPremio1.Rows[x]["TIPOARTICULO"].ToString() == "V")
                        {
                            dtConsVR = consultaPromociones.ObtenerPROMOCIONES_ARTICULOSPECIALES(dtAuxPremio1.Rows[x]["CodigoArticulo"].ToString());
                            if (dtConsVR.Rows[0]["UMEDIDA"].ToString() == "%")
                            {
                                // For a percentage prize, the grid is scanned for the first sale
                                // line whose class the promotion covers. That line becomes the
                                // prize row and j is pushed to the end, so each percentage prize
                                // adds at most one row. Example: lines of class 3 then class 5,
                                // with promotion class 5, add only the second line.
                                for (int j = 0; j < dgDetalle.Rows.Count; j++)
                                {
                                    codClase = dgDetalle.Rows[j].Cells["idclase"].Value.ToString();
                                    for (int y = 0; y < dtAux1.Rows.Count; y++)
                                    {
                                        if (codClase == dtAux1.Rows[y]["Clase"].ToString())
                                        {
                                            drNuevaFila = dtArticulosCupon.NewRow();
                                            drNuevaFila["idPromociones"] = idPromociones[i];
                                            drNuevaFila["tipoPremio"] = dtAuxPremio1.Rows[x]["tipoArticulo"].ToString();
                                            drNuevaFila["NombrePromocion"] = dtPremiosAux.Rows[0]["NOMBRE_PROMOCION"].ToString();
                                            drNuevaFila["CodigoPremio"] = dgDetalle.Rows[j].Cells["codarticulo"].Value.ToString();
                                            drNuevaFila["NombrePremio"] = dgDetalle.Rows[j].Cells["Nombre"].Value.ToString();
                                            drNuevaFila["TieneCupon"] = "N";
                                            drNuevaFila["arte_tipo_articulo"] = "";
                                            if (dtConsVR.Rows[0]["arte_tipo_articulo"].ToString() == "F")
                                            {
                                                drNuevaFila["arte_tipo_articulo"] = "F";
                                                drNuevaFila["NombrePremio"] = dtPremiosAux.Rows[0]["NOMBRE_PROMOCION"].ToString();
                                                dtArticulosCupon.Rows.Add(drNuevaFila);
                                                j = dgDetalle.Rows.Count; break;
                                            }
                                            dtArticulosCupon.Rows.Add(drNuevaFila);
                                            j = dgDetalle.Rows.Count;
                                            break;
                                        }
                                    }
                                }
                            }
                            else
                            {
                                drNuevaFila = dtArticulosCupon.NewRow();
                                drNuevaFila["idPromociones"] = idPromociones[i];
                                drNuevaFila["tipoPremio"] = dtAuxPremio1.Rows[x]["tipoArticulo"].ToString();
                                drNuevaFila["NombrePromocion"] = dtPremiosAux.Rows[0]["NOMBRE_PROMOCION"].ToString();
                                drNuevaFila["CodigoPremio"] = dtConsVR.Rows[0]["codigo"].ToString();
                                drNuevaFila["NombrePremio"] = dtConsVR.Rows[0]["descripcion"].ToString();
                                drNuevaFila["TieneCupon"] = "N";
                                dtArticulosCupon.Rows.Add(drNuevaFila);
                            }
                        }
                        else
                        {
                            dtConsVR = consultaPromociones.ObtenerPROMOCIONES_ARTICULOS(dtAuxPremio1.Rows[x]["CodigoArticulo"].ToString());
                            if (dtConsVR.Rows.Count > 0)
                            {
                                drNuevaFila = dtArticulosCupon.NewRow();
                                drNuevaFila["idPromociones"] = idPromociones[i];
                                drNuevaFila["tipoPremio"] = dtAuxPremio1.Rows[x]["tipoArticulo"].ToString();
                                drNuevaFila["NombrePromocion"] = dtPremiosAux.Rows[0]["NOMBRE_PROMOCION"].ToString();
                                drNuevaFila["CodigoPremio"] = dtConsVR.Rows[0]["codigo"].ToString();
                                drNuevaFila["NombrePremio"] = dtConsVR.Rows[0]["descripcion"].ToString();
                                drNuevaFila["TieneCupon"] = "N";
                                dtArticulosCupon.Rows.Add(drNuevaFila);
                            }
                        }
                    }
                }
            }
        }

        public void artConfirmarCuponCaseG(List<string> idPromociones, DataTable dtPromAux, DataTable dtPremiosAux, DataTable dtAuxPremio1,
            int i, DataGridView dgDetalle, DataTable dtArticulosCupon, DataTable dtAuxPremio)
        {
            // Needs dtArtSegmento and dtTBL_NIVELES from ObtenerArticulosParticipantes, and
            // nivelesDetalle from ObtenerCodigosArticulosFacturacion. Each segment row names a
            // depth and a level. The rows of the levels table under it are gathered into dtAux3,
            // and kept in dtAux1 when their cod_nivel_segmento appears in the sale.
            string codNivel = "";
            if (!dtArticulosCupon.Columns.Contains("arte_tipo_articulo")) dtArticulosCupon.Columns.Add("arte_tipo_articulo");
            dtArtSegmento.DefaultView.RowFilter = "IDPROMOCIONES=" + idPromociones[i];
            dtAux1 = dtArtSegmento.DefaultView.ToTable();
            // Copy followed by Clear gives an empty table with the levels table's columns to
            // collect the matches into.
            DataTable dtAux3 = dtTBL_NIVELES.Copy();
            dtAux3.Rows.Clear();
            DataTable dtAux4;
            DataRow drNuevaFila;
            for (int j = 0; j < dtAux1.Rows.Count; j++)
            {
                // The column name is built from the depth: profundidad 2 and Nivel 15 give the
                // filter "cod_nivel2=15". This filter stays on the view of the dtTBL_NIVELES field
                // after the method ends.
                dtTBL_NIVELES.DefaultView.RowFilter = "cod_nivel" + dtAux1.Rows[j]["profundidad"].ToString() + "=" + dtAux1.Rows[j]["Nivel"].ToString();
                dtAux4 = dtTBL_NIVELES.DefaultView.ToTable();
                for (int y = 0; y < dtAux4.Rows.Count; y++)
                {
                    dtAux3.ImportRow(dtAux4.Rows[y]);
                }
            }
            dtAux1 = dtAux3.Copy();
            dtPromAux.DefaultView.RowFilter = "IDPROMOCIONES=" + idPromociones[i];
            dtPremiosAux = dtPromAux.DefaultView.ToTable().Copy();
            dtAuxPremio.DefaultView.RowFilter = "IDPROMOCIONES=" + idPromociones[i];
            dtAuxPremio1 = dtAuxPremio.DefaultView.ToTable();
            if (dtAuxPremio1.Rows.Count > 0)
            {
                dtAux1.DefaultView.RowFilter = "cod_nivel_segmento in(" + nivelesDetalle + ")";
                dtAux1 = dtAux1.DefaultView.ToTable();
                if (dtAux1.Rows.Count > 0)
                {
                    for (int x = 0; x < dtAuxPremio1.Rows.Count; x++)
                    {
                        if (dtAuxPremio1.Rows[x]["TIPOARTICULO"].ToString() == "V")
                        {
                            dtPremioVR = consultaPromociones.ObtenerPROMOCIONES_ARTICULOSPECIALES(dtAuxPremio1.Rows[x]["CodigoArticulo"].ToString());
                            if (dtPremioVR.Rows[0]["UMEDIDA"].ToString() == "%")
                            {
                                // As in the class case, the first grid line whose cod_nivel is
                                // among the matched segments becomes the single row for a
                                // percentage prize.
                                for (int y = 0; y < dgDetalle.Rows.Count; y++)
                                {
                                    codNivel = dgDetalle.Rows[y].Cells["cod_nivel"].Value.ToString();
                                    for (int j = 0; j < dtAux1.Rows.Count; j++)
                                    {
                                        if (codNivel == dtAux1.Rows[j]["cod_nivel_segmento"].ToString())
                                        {
                                            drNuevaFila = dtArticulosCupon.NewRow();
                                            drNuevaFila["idPromociones"] = idPromociones[i];
                                            drNuevaFila["tipoPremio"] = dtAuxPremio1.Rows[x]["tipoArticulo"].ToString();
                                            drNuevaFila["NombrePromocion"] = dtPremiosAux.Rows[0]["NOMBRE_PROMOCION"].ToString();
                                            drNuevaFila["CodigoPremio"] = dgDetalle.Rows[y].Cells["codarticulo"].Value.ToString();
                                            drNuevaFila["NombrePremio"] = dgDetalle.Rows[y].Cells["Nombre"].Value.ToString();
                                            drNuevaFila["TieneCupon"] = "N";
                                            drNuevaFila["arte_tipo_articulo"] = "";
                                            if (dtPremioVR.Rows[0]["arte_tipo_articulo"].ToString() == "F")
                                            {
                                                drNuevaFila["arte_tipo_articulo"] = "F";
                                                drNuevaFila["NombrePremio"] = dtPremiosAux.Rows[0]["NOMBRE_PROMOCION"].ToString();
                                                dtArticulosCupon.Rows.Add(drNuevaFila);
                                                y = dgDetalle.Rows.Count;
                                                break;
                                            }
                                            dtArticulosCupon.Rows.Add(drNuevaFila);
                                            y = dgDetalle.Rows.Count;
                                            break;
                                        }
                                    }
                                }
                            }
                            else
                            {
                                drNuevaFila = dtArticulosCupon.NewRow();
                                drNuevaFila["idPromociones"] = idPromociones[i];
                                drNuevaFila["tipoPremio"] = dtAuxPremio1.Rows[x]["tipoArticulo"].ToString();
                                drNuevaFila["NombrePromocion"] = dtPremiosAux.Rows[0]["NOMBRE_PROMOCION"].ToString();
                                drNuevaFila["CodigoPremio"] = dtPremioVR.Rows[0]["codigo"].ToString();
                                drNuevaFila["NombrePremio"] = dtPremioVR.Rows[0]["descripcion"].ToString();
                                drNuevaFila["TieneCupon"] = "N";
                                dtArticulosCupon.Rows.Add(drNuevaFila);
                            }
                        }
                        else
                        {
                            dtPremioVR = consultaPromociones.ObtenerPROMOCIONES_ARTICULOS(dtAuxPremio1.Rows[x]["CodigoArticulo"].ToString());
                            if (dtPremioVR.Rows.Count > 0)
                            {
                                drNuevaFila = dtArticulosCupon.NewRow();
                                drNuevaFila["idPromociones"] = idPromociones[i];
                                drNuevaFila["tipoPremio"] = dtAuxPremio1.Rows[x]["tipoArticulo"].ToString();
                                drNuevaFila["NombrePromocion"] = dtPremiosAux.Rows[0]["NOMBRE_PROMOCION"].ToString();
                                drNuevaFila["CodigoPremio"] = dtPremioVR.Rows[0]["codigo"].ToString();
                                drNuevaFila["NombrePremio"] = dtPremioVR.Rows[0]["descripcion"].ToString();
                                drNuevaFila["TieneCupon"] = "N";
                                dtArticulosCupon.Rows.Add(drNuevaFila);
                            }
                        }
                    }
                }
            }
        }

        public DataTable obtenerArticulosAplicarDescuento(DataRow drPromocion, DataGridView dgDetalle)
        {
            DataTable articulosRecibenPromocion = new DataTable();
            DataTable dtArticulos, dtArticulosNiveles, dtNiveles, dtNiveles1, dtFarmacia;
            string codigosArticulos, facturarArticulos, clasesArticulos, nivelesArticulos;
            int i = 0;

            try
            {
                if (drPromocion["Todos_Productos"].ToString() == "S")
                {
                    articulosRecibenPromocion = consultaPromociones.ObtenerPROMOCIONES_ARTICULOSAPLICADSCTOS(obtenerArticulosFacturar(dgDetalle));
                }
                else
                {
                    DataRow[] dataRowArray;
                    switch (drPromocion["TIPOREGISTROPRODUCTO"].ToString())
                    {
                        #region P
                        case "P":
                            // Example: promotion articles A1 and C3 build "'A1','C3'"; with a sale
                            // of A1 and B2, only the A1 row is kept.
                            articulosRecibenPromocion = dsTablasPromo.Tables["PV_PROMOCIONES_ARTICULOS"].Copy();
                            articulosRecibenPromocion.DefaultView.RowFilter = "Idpromociones=" + drPromocion["idpromociones"];
                            articulosRecibenPromocion = articulosRecibenPromocion.DefaultView.ToTable().Copy();
                            codigosArticulos = "";
                            for (i = 0; i < articulosRecibenPromocion.Rows.Count; i++)
                            {
                                if (codigosArticulos == "")
                                    codigosArticulos = "'" + articulosRecibenPromocion.Rows[i]["Codigo"].ToString() + "'";
                                else
                                    codigosArticulos = codigosArticulos + ",'" + articulosRecibenPromocion.Rows[i]["Codigo"].ToString() + "'";
                            }
                            facturarArticulos = obtenerArticulosFacturar(dgDetalle);
                            dtArticulos = consultaPromociones.ObtenerPROMOCIONES_ARTICULOSAPLICADSCTOS(facturarArticulos);
                            // Copy followed by Rows.Clear keeps the service table's columns, so
                            // the selected rows can be imported into it.
                            articulosRecibenPromocion = dtArticulos.Copy();
                            articulosRecibenPromocion.Rows.Clear();
                            dataRowArray = dtArticulos.Select("codigo in (" + codigosArticulos + ")");
                            foreach (DataRow r in dataRowArray)
                                articulosRecibenPromocion.ImportRow(r);
                            break;
                        #endregion P

                        #region C
                        case "C":
                            articulosRecibenPromocion = dsTablasPromo.Tables["PV_PROMOCIONES_CLASES"].Copy();
                            articulosRecibenPromocion.DefaultView.RowFilter = "IDPROMOCIONES=" + drPromocion["idpromociones"];
                            articulosRecibenPromocion = articulosRecibenPromocion.DefaultView.ToTable().Copy();

                            clasesArticulos = "";
                            for (i = 0; i < articulosRecibenPromocion.Rows.Count; i++)
                            {
                                if (clasesArticulos == "")
                                    clasesArticulos = articulosRecibenPromocion.Rows[i]["Clase"].ToString();
                                else
                                    clasesArticulos = clasesArticulos + "," + articulosRecibenPromocion.Rows[i]["Clase"].ToString();
                            }
                            dtArticulos = consultaPromociones.ObtenerPROMOCIONES_ARTICULOSAPLICADSCTOS(obtenerArticulosFacturar(dgDetalle));
                            articulosRecibenPromocion = dtArticulos.Copy();
                            articulosRecibenPromocion.Rows.Clear();
                            // Class ids are joined unquoted, for example "3,5", and matched
                            // against the clase column.
                            dataRowArray = dtArticulos.Select("clase in(" + clasesArticulos + ")");
                            foreach (DataRow r in dataRowArray)
                                articulosRecibenPromocion.ImportRow(r);
                            break;
                        #endregion C

                        #region L
                        case "L":
                            articulosRecibenPromocion = dsTablasPromo.Tables["PV_PROMOCIONES_LINEAS"].Copy();
                            articulosRecibenPromocion.DefaultView.RowFilter = "IDPROMOCIONES=" + drPromocion["idpromociones"];
                            articulosRecibenPromocion = articulosRecibenPromocion.DefaultView.ToTable().Copy();
                            dtArticulos = consultaPromociones.ObtenerPROMOCIONES_ARTICULOSAPLICADSCTOS(obtenerArticulosFacturar(dgDetalle));
                            dtFarmacia = dtArticulos.Copy();
                            dtFarmacia.Rows.Clear();
                            for (i = 0; i < dtArticulos.Rows.Count; i++)
                            {
                                for (int k = 0; k < articulosRecibenPromocion.Rows.Count; k++)
                                {
                                    if (articulosRecibenPromocion.Rows[k]["Linea"].ToString() == dtArticulos.Rows[i]["linea"].ToString()
                                        && articulosRecibenPromocion.Rows[k]["Clase"].ToString() == dtArticulos.Rows[i]["clase"].ToString())
                                    {
                                        dtFarmacia.ImportRow(dtArticulos.Rows[i]);
                                        break;
                                    }
                                }
                            }
                            articulosRecibenPromocion = dtFarmacia.Copy();
                            break;
                        #endregion L

                        #region G
                        case "G":
                            articulosRecibenPromocion = dsTablasPromo.Tables["PV_PROMOCIONES_SEGMENTOS"].Copy();
                            dtNiveles = dsTablasPromo.Tables["TBL_NIVELES"].Copy();
                            dtNiveles1 = dtNiveles.Copy();
                            dtNiveles1.Rows.Clear();

                            articulosRecibenPromocion.DefaultView.RowFilter = "IDPROMOCIONES=" + drPromocion["idpromociones"];
                            articulosRecibenPromocion = articulosRecibenPromocion.DefaultView.ToTable().Copy();

                            // Each segment row names a depth and a level; for example, profundidad
                            // 1 and nivel 20 filter the levels table by cod_nivel1=20. The
                            // matching rows' cod_nivel_segmento values are then joined and
                            // compared with the articles' cod_nivel.
                            for (i = 0; i < articulosRecibenPromocion.Rows.Count; i++)
                            {
                                dtNiveles.DefaultView.RowFilter = "cod_nivel" + articulosRecibenPromocion.Rows[i]["profundidad"].ToString() + "=" + articulosRecibenPromocion.Rows[i]["nivel"].ToString();
                                dtArticulosNiveles = dtNiveles.DefaultView.ToTable().Copy();
                                for (int k = 0; k < dtArticulosNiveles.Rows.Count; k++)
                                {
                                    dtNiveles1.ImportRow(dtArticulosNiveles.Rows[k]);
                                }
                            }
                            articulosRecibenPromocion = dtNiveles1.Copy();

                            nivelesArticulos = "";
                            for (i = 0; i < articulosRecibenPromocion.Rows.Count; i++)
                            {
                                if (nivelesArticulos == "")
                                    nivelesArticulos = articulosRecibenPromocion.Rows[i]["cod_nivel_segmento"].ToString();
                                else
                                    nivelesArticulos = nivelesArticulos + "," + articulosRecibenPromocion.Rows[i]["cod_nivel_segmento"].ToString();
                            }
                            dtArticulos = consultaPromociones.ObtenerPROMOCIONES_ARTICULOSAPLICADSCTOS(obtenerArticulosFacturar(dgDetalle));
                            articulosRecibenPromocion = dtArticulos.Copy();
                            articulosRecibenPromocion.Rows.Clear();
                            dataRowArray = dtArticulos.Select("cod_nivel in(" + nivelesArticulos + ")");
                            foreach (DataRow r in dataRowArray)
                                articulosRecibenPromocion.ImportRow(r);
                            break;
                        #endregion G

                    }
                }
                return articulosRecibenPromocion;
            }
            catch (Exception ex)
            {
                MessageBox.Show("ObtenerArticulosAplicarDescuento: " + ex.Message, "Promociones.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return new DataTable();
            }
        }

        /// <summary>
        /// Retorna el tipo de registro del producto de acuerdo a las promociones.
        /// </summary>
        /// <param name="drPromociones">Registro con las promociones</param>
        public string articulosParticipantes(DataRow drPromociones)
        {
            // Returns "S" when the promotion covers all products, otherwise its
            // TIPOREGISTROPRODUCTO code. This is the same choice obtenerArticulosAplicarDescuento
            // makes before its switch.
            if (drPromociones["TODOS_PRODUCTOS"].ToString() == "S")
                return "S";
            return drPromociones["TIPOREGISTROPRODUCTO"].ToString();
        }

        public string obtenerArticulosFacturar(DataGridView dgDetalle)
        {
            // Builds the quoted code list from the grid without touching any field, for example
            // "'A1','B2'"; an empty grid gives "".
            string codigo = "";
            for (int i = 0; i < dgDetalle.Rows.Count; i++)
            {
                if (codigo == "")
                {
                    codigo = "'" + dgDetalle.Rows[i].Cells["codarticulo"].Value.ToString() + "'";
                }
                else
                {
                    codigo = codigo + ",'" + dgDetalle.Rows[i].Cells["codarticulo"].Value.ToString() + "'";
                }
            }
            return codigo;
        }
        public List<string> promocionesCumplidasCbUnica(DataTable dtPromocionesCodigoB)
        {
            // Returns the ids of single-use promotions whose scanned codigobarras is one of the
            // barcodes registered for that promotion in PV_PAR_PromocionesCodigoBarras. A
            // promotion with no registered barcodes is skipped. An id is added once per qualifying
            // row, so repeats are possible.
            List<string> listPromUnica = new List<string>();
            DataTable dtPromCuentaCB;
            DataTable dtPromCodBarras = dsTablasPromo.Tables["PV_PAR_PromocionesCodigoBarras"].Copy();
            DataTable dtAux;
            for (int i = 0; i < dtPromocionesCodigoB.Rows.Count; i++)
            {
                dtPromCodBarras.DefaultView.RowFilter = "IDPROMOCIONES in(" + dtPromocionesCodigoB.Rows[i]["IDPROMOCIONES"].ToString() + ")";
                dtPromCuentaCB = dtPromCodBarras.DefaultView.ToTable().Copy();
                if (dtPromCuentaCB.Rows.Count > 0)
                {
                    dtPromCuentaCB.DefaultView.RowFilter = "pcb_codigo_barra='" + dtPromocionesCodigoB.Rows[i]["codigobarras"].ToString() + "'";
                    dtPromCuentaCB = dtPromCuentaCB.DefaultView.ToTable().Copy();
                    if (dtPromCuentaCB.Rows.Count > 0)
                    {
                        // UNICA_PROMOCION is read from the first row with this id, which is not
                        // necessarily row i. The RowFilter set here remains on the input table's
                        // DefaultView, while Rows[i] still walks every row.
                        dtPromocionesCodigoB.DefaultView.RowFilter = "idpromociones=" + dtPromocionesCodigoB.Rows[i]["idpromociones"].ToString();
                        dtAux = dtPromocionesCodigoB.DefaultView.ToTable().Copy();
                        if (dtAux.Rows.Count > 0 && dtAux.Rows[0]["UNICA_PROMOCION"].ToString() == "S")
                            listPromUnica.Add(dtPromocionesCodigoB.Rows[i]["IDPROMOCIONES"].ToString());
                    }
                }
            }
            return listPromUnica;
        }
    }
}
