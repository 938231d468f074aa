/*
 * Applies percentage discounts to the rows of a sales-detail DataGridView, writing each row's
 * discounted value, accumulated discount, promotional or header discount and promotion ids into
 * its cells. The promotion overloads first mark participating rows through AgregarTienePromocion,
 * which may fill an empty PrecioMadre from the price source in listaPrecioPromociones, and then
 * reprice and discount those rows. distDescuentos does the same through AgregarTieneProm. Each of
 * them ends in cargarValoresReales, which rebuilds the discount totals, the iva and non-iva
 * subtotals and ValorTotal from the cells. regresarTotales and regresarValorCadena restore
 * undiscounted values, and distValDesc spreads an amount over chosen rows by their share of vt.
 */
using System;
using System.Data;
using System.Linq;
using LogicaNegociosPV.Proxy;
using System.Windows.Forms;

namespace FormasPago.Clases
{
    /// <summary>
    /// Keeps the totals of the last distribution next to the input tables that the promotion
    /// methods read. Callers set dsTablasPromociones, dtResultadoCupoPromociones and cedulaCliente
    /// first, and read ValorTotal, the subtotals, tDescProm and the result tables afterwards. One
    /// instance also keeps listaPrecioPromociones from one call to the next.
    /// </summary>
    public class clsDistrDescuentos
    {
        /// <summary>
        /// Invoice total: the subtotal with iva, plus the subtotal without iva, plus the tax on the
        /// first one. cargarValoresReales rounds it to two decimals, while regresarTotales and
        /// distValDesc store it unrounded.
        /// </summary>
        private decimal valorTotal = 0;
        /// <summary>
        /// Sum of promotional discounts. Each promotion overload zeroes it and adds to it per row,
        /// but cargarValoresReales then zeroes it again and adds up every row's vdescProm cell.
        /// After a call it therefore holds the grid-wide promotional discount, including amounts
        /// left by earlier calls.
        /// </summary>
        private decimal totalDescprom = 0;
        /// <summary>
        /// Sum of the vdescCab cells. distDescuentos adds to it in proforma mode, yet
        /// cargarValoresReales and distValDesc reset it and recount it from the cells, so only the
        /// recounted value is visible after a call.
        /// </summary>
        private decimal totalDescCabecera=0;
        /// <summary>
        /// Sum of the vDescuento cells of rows whose iva cell is not "S"; it is rebuilt from zero
        /// on every recount and is never taxed.
        /// </summary>
        private decimal subtotalNoIva=0;
        /// <summary>
        /// Sum of the vDescuento cells of rows whose iva cell is "S"; only this subtotal has the
        /// tax percentage applied when the total is formed.
        /// </summary>
        private decimal subtotalIva=0;
        /// <summary>
        /// Exposed through ValorPVP. No method here writes it, so it keeps whatever the caller
        /// assigns.
        /// </summary>
        private decimal totalpvp = 0;
        /// <summary>
        /// totalDesc promocional insertado a la cabecera de la venta,
        /// se utiliza para cuando se aplica que ingrese dos promociones o
        /// mas y sumar a la tabla DescuentoArticuloCAB
        /// </summary>
        public decimal tDescProm = 0;
        /// <summary>
        /// Rebuilt empty at the start of each promotion overload with three string columns. Each
        /// discounted row adds its code, its name and, in Cantidad, the discount amount rounded to
        /// two decimals; Cantidad is a money amount, not a unit count.
        /// </summary>
        public DataTable dtArticulosDescuentos = null;


        /// <summary>
        /// dtResultadoCupoPromociones son los cupos de las promociones
        /// </summary>
        public DataTable dtResultadoCupoPromociones = null;

        /// <summary>
        /// Created anew only by the PVP overload, with nine string columns. A line is added only
        /// when its discount in the coupon-free branch is nonzero; it carries units, PVP, pvf, the
        /// discount, the pack size, the asume_Total flag and both percentages.
        /// </summary>
        public DataTable dtPV_PromocionesDescuentoPromocional;

        /// <summary>
        /// Created fresh on each call to obtenerValorListaPromocion from logicaNegocios and
        /// Conexion.
        /// </summary>
        private LogicaNegociosPV.Proxy.FacturacionPV facturaPV;
        /// <summary>
        /// Passed unchanged to the FacturacionPV proxy; this class never opens or inspects it.
        /// </summary>
        private object conexion;
        public object Conexion
        {
            get { return conexion; }
            set { conexion = value; }
        }
        
        /// <summary>
        /// Text handed to the FacturacionPV constructor together with Conexion; its backing field
        /// is declared further down.
        /// </summary>
        public string LogicaNegocios
        {
            get { return logicaNegocios; }
            set { logicaNegocios = value; }
        }
        
        
       
        /// <summary>
        /// Recomputed by cargarValoresReales and distValDesc, so a value set by a caller lasts only
        /// until the next distribution or recount.
        /// </summary>
        public decimal SubtotalIva
        {
            get { return subtotalIva; }
            set { subtotalIva = value; }
        }
        /// <summary>
        /// Same lifetime as SubtotalIva: it is overwritten on every recount.
        /// </summary>
        public decimal SubtotalNoIva
        {
            get { return subtotalNoIva; }
            set { subtotalNoIva = value; }
        }

        /// <summary>
        /// Reflects the summed vdescCab cells after a recount, not only the discounts added by the
        /// latest call.
        /// </summary>
        public decimal TotalDescCabecera
        {
            get { return totalDescCabecera; }
            set { totalDescCabecera = value; }
        }
        /// <summary>
        /// After a promotion call this is the grid-wide vdescProm sum. Compare tDescProm, which
        /// holds only what the last promotion call added.
        /// </summary>
        public decimal TotalDescprom
        {
            get { return totalDescprom; }
            set { totalDescprom = value; }
        }
        /// <summary>
        /// Set by cargarValoresReales rounded to two decimals, and by regresarTotales and
        /// distValDesc without rounding.
        /// </summary>
        public decimal ValorTotal
        {
            get { return valorTotal; }
            set { valorTotal = value; }
        }
        public decimal ValorPVP
        {
            get { return totalpvp; }
            set { totalpvp = value; }
        }
        /// <summary>
        /// Read only by distDescuentos. When true, a non-promotional discount is added onto the
        /// existing vdescCab value and into totalDescCabecera. When false, vdescCab is overwritten
        /// with the latest discount.
        /// </summary>
        bool esproforma = false;
        public bool EsProforma
        {
            get { return esproforma; }
            set { esproforma = value; }
        }
        /// <summary>
        /// Must contain a PV_PROMOCIONES table before the first promotion overload runs, because
        /// that overload copies the table unconditionally at its start. The whole set is also
        /// passed to porcentajeUnico for each row.
        /// </summary>
        public DataSet dsTablasPromociones = null;
        /// <summary>
        /// Client identifier forwarded to porcentajeUnico with each row; this class reads it
        /// nowhere else.
        /// </summary>
        public string cedulaCliente = "";
         
        /// <summary>
        /// Set to true for each row the PVP overload visits; nothing here sets it back to false.
        /// </summary>
        public bool es_PromocionalPVP = false;

        private bool porcCalravex;
        public bool esPorcCalravex
        {
         get { return porcCalravex; }
         set { porcCalravex = value; }
        }

        /// <summary>
        /// Price source used by obtenerValorListaPromocion: "PRI" returns the row's pvf, "PVP" its
        /// vu, "N" returns "0", and any other text names a column of the stored-procedure result.
        /// The first overload sets it from the promotion's pro_lista_precio, defaulting to "PRI",
        /// and the second forces "PVP". It is kept between calls.
        /// </summary>
        private string listaPrecioPromociones = "";

        /// <summary>
        /// Backing field for LogicaNegocios; empty until the caller assigns it.
        /// </summary>
        private string logicaNegocios = "";

        /// <summary>
        /// Método general que distribuye los descuentos por laboratorio o clase o linea o por segmento
        /// con o sin promoción
        /// </summary>
        /// <param name="dtDetallesArt">tabla de los detalles de los artículos(pasar por ref)</param>
        /// <param name="porcentaje">porcentaje de descuento</param>
        /// <param name="esProm">si es o no promocional</param>
        /// <param name="idprom">el id de la promoción a que le corresponde</param>
        /// <param name="dtArticulosParticipantes">si la promoción es 'P' pasar los artículos en incluidos, 'C' pasar las clases participantes,'L' pasar los artículos de las Lineas participantes
        /// y 'G' en el caso de segmentos</param>
        /// <param name="tipoArticuloParticipante">puede ser 'L' Clase en Linea, 'P' artículo en lista,'C' clase, 'S' todos</param>
        /// <param name="valorExtra">valor que mínimo aplica a la promoción</param>
        public void distDescuentosPromociones(ref System.Windows.Forms.DataGridView dtDetallesArt, decimal porcentaje, bool esProm, string idprom, string tipoArticuloParticipante, DataTable dtArticulosParticipantes, decimal valorExtra, DataTable dtArtiCupon, decimal IVA)
        {
            // total and totalDesc start as the row's unit pvf and PrecioMadre and then become line
            // totals. totalDesc ends as the gap between the two, or -1 when no gap applies.
            decimal totalDesc = 0;
            decimal total = 0;
            decimal vDescuento = 0;

            // Discount already accumulated on the row, read from descAcumulado before a new
            // discount is added to it.
            decimal descuento;
            DataRow dr = null;
            DataRow drDescuento = null;
            // Scratch copy used only to test whether the "L" filter matched any participant.
            DataTable dtDescuentos = new DataTable();
            // Working coupon table. It is reset to the caller's table at the start of every row
            // and then narrowed by promotion and by tienecupon.
            DataTable dtCupon = dtArtiCupon.Copy();
            // Units sold are cantidad * valor_pos + fraccion: cantidad 2, valor_pos 10 and
            // fraccion 3 give frac = 23.
            int cant = 0;
            int frac = 0;
            int vpos = 0;

            /*VALOR NETO (CUOTA)*/
            decimal valorneto = 0;
            /*PORCENTAJE NETO (PORCENTAJE DE DESCUENTO)*/
            decimal porcentajeneto = 0;
            decimal vdesc_resto = 0;
            // Scratch sum used when a new discount is added to an existing vdescProm value.
            decimal precio = 0;

            // Working on a copy means the RowFilter set below changes only this copy's view, not
            // the table held in dsTablasPromociones.
            DataTable dtPromo = dsTablasPromociones.Tables["PV_PROMOCIONES"].Copy();
            // Whether the promotion may touch the current row after the restricted-discount rule;
            // it is recomputed for each row.
            bool aplicaPromocion = false;

            // Results from earlier calls are discarded, so only rows discounted by this call end
            // up here.
            dtArticulosDescuentos = new DataTable();
            dtArticulosDescuentos.Columns.Add("CodigoArticulo");
            dtArticulosDescuentos.Columns.Add("Nombre");
            dtArticulosDescuentos.Columns.Add("Cantidad");

            // Reads this promotion's quota. With a quota table and an idprom, porcentajeneto and
            // valorneto come from the first matching row, and porcentajeneto stays 0 when no row
            // matches. With a quota table but no idprom, porcentajeneto also stays 0. With no
            // quota rows at all, porcentajeneto becomes -1. Later, porcentajeneto decides whether
            // the PrecioMadre-to-pvf gap is removed from the discount base: only when it is
            // neither -1 nor 100 or more.
            if (dtResultadoCupoPromociones != null && dtResultadoCupoPromociones.Rows.Count > 0)
            {
                if (idprom != "")
                {

                    // idprom is inserted without quotes, so it must be numeric text. The filter is
                    // set on the caller's table view and stays there after the method returns.
                    dtResultadoCupoPromociones.DefaultView.RowFilter = "IdPromociones=" + idprom;
                    DataTable dtCupoPromocion = dtResultadoCupoPromociones.DefaultView.ToTable().Copy();
                    if (dtCupoPromocion != null && dtCupoPromocion.Rows.Count>0)
                    {
                        // A DBNull cell becomes an empty string, which makes decimal.Parse throw.
                        porcentajeneto = decimal.Parse(dtCupoPromocion.Rows[0]["PorcentajeNeto"].ToString());
                        valorneto = decimal.Parse(dtCupoPromocion.Rows[0]["valorNeto"].ToString());

                        // A quota of exactly 100 percent marks valorneto as -1.
                        if (decimal.Parse(dtCupoPromocion.Rows[0]["PorcentajeNeto"].ToString()) == 100)
                            valorneto = -1;
                    }
                }
                else
                    valorneto = -1;
                    
            }

            else
                porcentajeneto = -1;

            // With "Ninguno" no row is marked or discounted, but the totals are still recounted at
            // the end.
            if (tipoArticuloParticipante != "Ninguno") 
            {
                // Both promotional sums restart at zero, so tDescProm reports only what this call
                // adds.
                totalDescprom = 0;
                tDescProm = 0;
                // Chooses the price list used to fill PrecioMadre: the promotion's
                // pro_lista_precio when it is present and non-empty, otherwise "PRI". An empty
                // idprom or an empty promotion table also gives "PRI".
                if (dtPromo != null && dtPromo.Rows.Count > 0 && idprom != "")
                {
                    // The id is unquoted, so idprom must be numeric text here. dtPromo is replaced
                    // by the filtered copy, which is why the table is copied again for each row
                    // further down.
                    dtPromo.DefaultView.RowFilter = "idpromociones=" + idprom;
                    dtPromo = dtPromo.DefaultView.ToTable().Copy();
                    if (dtPromo != null && dtPromo.Rows.Count > 0)
                    {
                        if (dtPromo.Rows[0]["pro_lista_precio"] != null && dtPromo.Rows[0]["pro_lista_precio"].ToString() != "")
                            listaPrecioPromociones = dtPromo.Rows[0]["pro_lista_precio"].ToString();
                        else
                            listaPrecioPromociones = "PRI";
                    }
                    else
                        listaPrecioPromociones = "PRI";
                }
                else
                    listaPrecioPromociones = "PRI";

                // Must run after listaPrecioPromociones is chosen, because it may call
                // obtenerValorListaPromocion to fill an empty PrecioMadre. It also sets tieneProm
                // on the rows that the participant type handles.
                AgregarTienePromocion(dtDetallesArt, tipoArticuloParticipante, dtArticulosParticipantes, dtArtiCupon);

                // Keys the participant table so that Rows.Find can look up rows: article code for
                // "N", "S" and "P", class for "C", line plus class for "L", and segment level for
                // "G". The key columns need unique values or the assignment throws.
                switch (tipoArticuloParticipante)
                {
                    case "N":
                    case "S":
                    case "P":
                        dtArticulosParticipantes.PrimaryKey = new DataColumn[] { dtArticulosParticipantes.Columns["CODIGO"] };
                        break;
                    case "C":
                        dtArticulosParticipantes.PrimaryKey = new DataColumn[] { dtArticulosParticipantes.Columns["Clase"] };
                        break;
                    case "L":
                        dtArticulosParticipantes.PrimaryKey = new DataColumn[] { dtArticulosParticipantes.Columns["Linea"], dtArticulosParticipantes.Columns["Clase"] };
                        break;
                    case "G":
                        dtArticulosParticipantes.PrimaryKey = new DataColumn[] { dtArticulosParticipantes.Columns["cod_nivel_segmento"] };
                        break;
                }

                // porcentaje is overwritten for each row, so the caller's value is kept here and
                // restored before each row.
                decimal porcentajeBase = porcentaje;
                for (int j = 0; j < dtDetallesArt.Rows.Count; j++)
                {
                    porcentaje = porcentajeBase;
                    // Each row starts from the caller's full coupon table. The filters below
                    // replace dtCupon with new tables, but the first RowFilter is set on the
                    // caller's own view.
                    dtCupon = dtArtiCupon;

                    // A new calculator is made for each row; its result replaces porcentaje for
                    // this row only.
                    Promociones.Clases.clsCalcularDescuento df = new Promociones.Clases.clsCalcularDescuento();

                    // The row's effective percentage comes from porcentajeUnico. It receives the
                    // promotion tables, the row's article, class, line and level codes, the
                    // client, the base percentage and the promotion id.
                    porcentaje = df.porcentajeUnico(dsTablasPromociones, dtDetallesArt.Rows[j].Cells["codarticulo"].Value.ToString(),
                                                                        dtDetallesArt.Rows[j].Cells["idclase"].Value.ToString(),
                                                                        dtDetallesArt.Rows[j].Cells["idLinea"].Value.ToString(),
                                                                        dtDetallesArt.Rows[j].Cells["cod_nivel"].Value.ToString(),
                                                                        cedulaCliente, porcentaje, idprom);


                    // dr only signals participation. "S" makes a fresh row, so every line
                    // qualifies. "N" and "P" find by article code, "C" by class and "G" by level.
                    // Any other type leaves dr null, so no row enters the promotional branch.
                    switch (tipoArticuloParticipante)//tipo de la promoción
                    {
                        case "S"://todos los artículos
                            dr = dtArticulosParticipantes.NewRow();
                            break;
                        case "N":
                        case "P"://porcentaje de artículo
                            dr = dtArticulosParticipantes.Rows.Find(dtDetallesArt.Rows[j].Cells["codarticulo"].Value.ToString());
                            break;
                        case "C"://porcentaje de clase
                            dr = dtArticulosParticipantes.Rows.Find(dtDetallesArt.Rows[j].Cells["idclase"].Value.ToString());
                            break;
                        case "L"://porcentaje de línea
                            // Class and line are inserted unquoted, so both must be numeric text.
                            // When the filter matches, dr is set to the table's first row, which
                            // serves only as a non-null marker. The filter stays on the view after
                            // the loop.
                            dtArticulosParticipantes.DefaultView.RowFilter = "Clase=" + dtDetallesArt.Rows[j].Cells["idClase"].Value.ToString() + " and Linea=" + dtDetallesArt.Rows[j].Cells["idLinea"].Value.ToString();
                            dtDescuentos = dtArticulosParticipantes.DefaultView.ToTable().Copy();
                            if (dtDescuentos.Rows.Count > 0)
                                dr = dtArticulosParticipantes.Rows[0];
                            else
                                dr = null;
                            break;
                        case "G"://segmentos
                            dr = dtArticulosParticipantes.Rows.Find(dtDetallesArt.Rows[j].Cells["cod_nivel"].Value.ToString());
                            break;
                    }
                    // Only rows whose aplicaDsctos is "N" or "S" can take the promotion; any other
                    // value goes to the header-discount branch below.
                    if (dtDetallesArt.Rows[j].Cells["aplicaDsctos"].Value.ToString().Equals("N") || dtDetallesArt.Rows[j].Cells["aplicaDsctos"].Value.ToString().Equals("S"))
                    {
                        // Rows that do not participate are left exactly as they were in this
                        // branch.
                        if (dr != null)
                        {

                            descuento = 0;
                            vDescuento = 0;

                            // When esProm is false, participating rows are not changed here at
                            // all.
                            if (esProm)
                            {
                                // The table is copied again because dtPromo was reduced to a
                                // filtered copy earlier. The in() filter accepts a comma-separated
                                // list of ids.
                                dtPromo = dsTablasPromociones.Tables["PV_PROMOCIONES"].Copy();
                                dtPromo.DefaultView.RowFilter = "idpromociones in(" + idprom + ")";
                                dtPromo = dtPromo.DefaultView.ToTable().Copy();
                                if (dtPromo != null && dtPromo.Rows.Count > 0)
                                {
                                    // With pro_valida_restringido_dscto = "S", rows whose
                                    // aplicaDsctos is "S" are excluded. A missing promotion row,
                                    // or any other flag value, lets the promotion apply.
                                    if (dtPromo.Rows[0]["pro_valida_restringido_dscto"].ToString() == "S")
                                    {
                                        if (dtDetallesArt.Rows[j].Cells["aplicaDsctos"].Value.ToString() == "S")
                                            aplicaPromocion = false;
                                        else
                                            aplicaPromocion = true;
                                    }
                                    else
                                        aplicaPromocion = true;
                                }
                                else
                                    aplicaPromocion = true;

                                // Excluded rows keep their current values.
                                if (aplicaPromocion)
                                {
                                    // Rows marked by AgregarTienePromocion are discounted; the
                                    // else branch further down resets the rest.
                                    if (dtDetallesArt.Rows[j].Cells["tieneProm"].Value.Equals("S"))
                                    {
                                        // If the coupon table is tied to promotions, only this
                                        // promotion's coupons count. A table without that column
                                        // keeps all its coupons.
                                        if (dtCupon.Columns.Contains("idpromociones"))
                                        {
                                            dtCupon.DefaultView.RowFilter = "idPromociones=" + idprom;
                                            dtCupon = dtCupon.DefaultView.ToTable();
                                        }

                                        // With coupon rows present, the discount applies only if
                                        // at least one of them has tienecupon = 'S'; otherwise
                                        // this row is left unchanged. With no coupon rows at all,
                                        // the coupon-free branch below is used instead.
                                        if (dtCupon.Rows.Count > 0)
                                        {
                                            dtCupon.DefaultView.RowFilter = "tienecupon='S'";
                                            dtCupon = dtCupon.DefaultView.ToTable();
                                            if (dtCupon.Rows.Count > 0)
                                            {
                                                // Records the row in dtArticulosDescuentos; the
                                                // amount is filled in once the discount is known.
                                                drDescuento = dtArticulosDescuentos.NewRow();
                                                drDescuento["Nombre"] = dtDetallesArt.Rows[j].Cells["Nombre"].Value.ToString();
                                                drDescuento["CodigoArticulo"] = dtDetallesArt.Rows[j].Cells["codarticulo"].Value.ToString();
                                                // A non-null vDescuento means the row already
                                                // carries a discounted value, so earlier discounts
                                                // (descAcumulado) are subtracted from the new base.
                                                if (dtDetallesArt.Rows[j].Cells["vDescuento"].Value != null)
                                                {
                                                    // Units sold: cantidad times valor_pos, plus
                                                    // fraccion.
                                                    cant = int.Parse(dtDetallesArt.Rows[j].Cells["cantidad"].Value.ToString());
                                                    frac = int.Parse(dtDetallesArt.Rows[j].Cells["fraccion"].Value.ToString());
                                                    vpos = int.Parse(dtDetallesArt.Rows[j].Cells["valor_pos"].Value.ToString());
                                                    cant = cant * vpos;
                                                    frac = frac + cant;
                                                    total = decimal.Parse(dtDetallesArt.Rows[j].Cells["pvf"].Value.ToString());
                                                    totalDesc = decimal.Parse(dtDetallesArt.Rows[j].Cells["PrecioMadre"].Value.ToString());
                                                    // When pvf differs from PrecioMadre and the quota
                                                    // allows it, totalDesc becomes the gap between the
                                                    // two line totals, which is later taken out of the
                                                    // base. Example: PrecioMadre 10, pvf 8 and 3 units
                                                    // give 30 - 24 = 6. Equal prices, or a quota of -1
                                                    // or of 100 or more, set totalDesc to -1, so the
                                                    // full base is used.
                                                    if (total != totalDesc && porcentajeneto != -1 && porcentajeneto < 100)
                                                    {
                                                        // se multiplica por la cantidad el pvf y precio madre
                                                        total = frac * total;
                                                        totalDesc = frac * totalDesc;

                                                        vdesc_resto = porcentaje * total / totalDesc;
                                                        //resto el precio madre que se restaría el descuento
                                                        totalDesc -= total;
                                                    }
                                                    else
                                                        totalDesc = -1;

                                                    // The discount already accumulated on the row is
                                                    // subtracted from the new PrecioMadre line value.
                                                    descuento = decimal.Parse(dtDetallesArt.Rows[j].Cells["descAcumulado"].Value.ToString());

                                                    // The line is repriced at PrecioMadre. vDescuento
                                                    // becomes PrecioMadre * units minus the accumulated
                                                    // discount, vt becomes the undiscounted line and pvf
                                                    // the unit PrecioMadre. PrecioMadre must hold
                                                    // numeric text here or decimal.Parse throws.
                                                    dtDetallesArt.Rows[j].Cells["vDescuento"].Value =
                                                    decimal.Parse(dtDetallesArt.Rows[j].Cells["PrecioMadre"].Value.ToString()) * decimal.Parse(frac.ToString())
                                                    - descuento;

                                                    dtDetallesArt.Rows[j].Cells["vt"].Value
                                                  = decimal.Parse(dtDetallesArt.Rows[j].Cells["PrecioMadre"].Value.ToString()) *
                                                     decimal.Parse(frac.ToString());
                                                    //Se hace el cálculo del precio madre con la cantidad
                                                    dtDetallesArt.Rows[j].Cells["pvf"].Value =
                                                    decimal.Parse(dtDetallesArt.Rows[j].Cells["PrecioMadre"].Value.ToString());

                                                    // se calcula el descuento por porcentaje multiplicado por la cantidad.
                                                    if (totalDesc > 0)
                                                        vDescuento = (decimal.Parse(dtDetallesArt.Rows[j].Cells["vDescuento"].Value.ToString()) - totalDesc) * (porcentaje / 100);
                                                    else
                                                        vDescuento = decimal.Parse(dtDetallesArt.Rows[j].Cells["vDescuento"].Value.ToString()) * (porcentaje / 100);

                                                    // Continuing the example with porcentaje 20 and
                                                    // nothing accumulated: the base 30 - 6 = 24 gives a
                                                    // discount of 4.8. The listed amount is rounded to
                                                    // two decimals away from zero, while the cells below
                                                    // keep full precision.
                                                    drDescuento["Cantidad"] = Math.Round(vDescuento, 2, MidpointRounding.AwayFromZero).ToString();

                                                    // The line value drops by the discount: 30 - 4.8 =
                                                    // 25.2 in the example.
                                                    dtDetallesArt.Rows[j].Cells["vDescuento"].Value =
                                                        decimal.Parse(dtDetallesArt.Rows[j].Cells["vDescuento"].Value.ToString()) - vDescuento;

                                                    // descAcumulado grows by each discount applied, so a
                                                    // later promotion on the same row subtracts all of
                                                    // them from its base.
                                                    descuento += vDescuento;
                                                    dtDetallesArt.Rows[j].Cells["descAcumulado"].Value = descuento;

                                                    // vdescProm sums promotional discounts across calls.
                                                    // A null cell takes this discount; otherwise the
                                                    // discount is added to the stored amount.
                                                    if (dtDetallesArt.Rows[j].Cells["vdescProm"].Value == null)
                                                    {
                                                        dtDetallesArt.Rows[j].Cells["vdescProm"].Value = vDescuento.ToString();
                                                        totalDescprom += vDescuento;
                                                    }
                                                    else
                                                    {
                                                        precio = vDescuento
                                                            + decimal.Parse(dtDetallesArt.Rows[j].Cells["vdescProm"].Value.ToString());

                                                        dtDetallesArt.Rows[j].Cells["vdescProm"].Value = precio.ToString();
                                                        totalDescprom += vDescuento;
                                                    }

                                                    // tDescProm mirrors the running sum of this call.
                                                    // Unlike totalDescprom, it is not touched by the
                                                    // recount at the end.
                                                    tDescProm = totalDescprom;
                                                    // Appends the promotion id to the row's idProm text.
                                                    // A null cell becomes "" and then ",12", and a later
                                                    // promotion 15 gives ",12,15". An id already found
                                                    // anywhere in the text by Contains is not appended
                                                    // again.
                                                    if (!idprom.Equals(""))
                                                    {
                                                        if (dtDetallesArt.Rows[j].Cells["idProm"].Value == null)
                                                            dtDetallesArt.Rows[j].Cells["idProm"].Value = "";
                                                        if (!dtDetallesArt.Rows[j].Cells["idProm"].Value.ToString().Contains(idprom))
                                                            dtDetallesArt.Rows[j].Cells["idProm"].Value = dtDetallesArt.Rows[j].Cells["idProm"].Value + "," + idprom;
                                                    }
                                                }
                                                else
                                                {
                                                    // Row without a prior discounted value: the units
                                                    // and the gap are computed as above, but the base is
                                                    // vt and descAcumulado is not subtracted from it.
                                                    cant = int.Parse(dtDetallesArt.Rows[j].Cells["cantidad"].Value.ToString());
                                                    frac = int.Parse(dtDetallesArt.Rows[j].Cells["fraccion"].Value.ToString());
                                                    vpos = int.Parse(dtDetallesArt.Rows[j].Cells["valor_pos"].Value.ToString());
                                                    cant = cant * vpos;
                                                    frac = frac + cant;
                                                    total = decimal.Parse(dtDetallesArt.Rows[j].Cells["pvf"].Value.ToString());
                                                    totalDesc = decimal.Parse(dtDetallesArt.Rows[j].Cells["PrecioMadre"].Value.ToString());
                                                    if (total != totalDesc && porcentajeneto != -1 && porcentajeneto < 100)
                                                    {
                                                        // se multiplica por la cantidad el pvf y precio madre
                                                        total = frac * total;
                                                        totalDesc = frac * totalDesc;

                                                        vdesc_resto = porcentaje * total / totalDesc;
                                                        //resto el precio madre que se restaría el descuento
                                                        totalDesc -= total;
                                                    }
                                                    else
                                                        totalDesc = -1;

                                                    // Read here only so that the new discount can be
                                                    // added onto it.
                                                    descuento = decimal.Parse(dtDetallesArt.Rows[j].Cells["descAcumulado"].Value.ToString());

                                                    // vt is the line at PrecioMadre and becomes the
                                                    // discount base; pvf is set to the unit PrecioMadre.
                                                    dtDetallesArt.Rows[j].Cells["vt"].Value
                                                  = decimal.Parse(dtDetallesArt.Rows[j].Cells["PrecioMadre"].Value.ToString())
                                                    * decimal.Parse(frac.ToString());

                                                    dtDetallesArt.Rows[j].Cells["pvf"].Value =
                                                    decimal.Parse(dtDetallesArt.Rows[j].Cells["PrecioMadre"].Value.ToString());

                                                    // se calcula el descuento por porcentaje multiplicado por la cantidad.
                                                    if (totalDesc > 0)
                                                        vDescuento = (decimal.Parse(dtDetallesArt.Rows[j].Cells["vt"].Value.ToString()) - totalDesc) * (porcentaje / 100);
                                                    else
                                                        vDescuento = decimal.Parse(dtDetallesArt.Rows[j].Cells["vt"].Value.ToString()) * (porcentaje / 100);

                                                    // Example without a gap: PrecioMadre 10, 3 units and
                                                    // porcentaje 20 give vt 30, a discount of 6 and
                                                    // vDescuento 24.
                                                    drDescuento["Cantidad"] = Math.Round(vDescuento, 2, MidpointRounding.AwayFromZero).ToString();

                                                    // vDescuento is set from vt, not from an earlier
                                                    // vDescuento, because the cell was empty.
                                                    dtDetallesArt.Rows[j].Cells["vDescuento"].Value =
                                                    decimal.Parse(dtDetallesArt.Rows[j].Cells["vt"].Value.ToString()) - vDescuento;

                                                    descuento += vDescuento;
                                                    dtDetallesArt.Rows[j].Cells["descAcumulado"].Value = descuento;

                                                    if (dtDetallesArt.Rows[j].Cells["vdescProm"].Value == null)
                                                    {
                                                        dtDetallesArt.Rows[j].Cells["vdescProm"].Value = vDescuento.ToString();
                                                        totalDescprom += vDescuento;
                                                    }
                                                    else
                                                    {
                                                        precio = vDescuento
                                                            + decimal.Parse(dtDetallesArt.Rows[j].Cells["vdescProm"].Value.ToString());

                                                        dtDetallesArt.Rows[j].Cells["vdescProm"].Value = precio.ToString();
                                                        totalDescprom += vDescuento;
                                                    }

                                                    tDescProm = totalDescprom;
                                                    if (!idprom.Equals(""))
                                                    {
                                                        if (dtDetallesArt.Rows[j].Cells["idProm"].Value == null)
                                                            dtDetallesArt.Rows[j].Cells["idProm"].Value = "";
                                                        if (!dtDetallesArt.Rows[j].Cells["idProm"].Value.ToString().Contains(idprom))
                                                            dtDetallesArt.Rows[j].Cells["idProm"].Value = dtDetallesArt.Rows[j].Cells["idProm"].Value + "," + idprom;
                                                    }
                                                }
                                                // Added once per discounted row, whichever
                                                // vDescuento branch ran.
                                                dtArticulosDescuentos.Rows.Add(drDescuento);
                                            }
                                        }
                                        else
                                        {
                                            // No coupon rows for this promotion: the row is
                                            // discounted with the same arithmetic as the coupon
                                            // branch, without any tienecupon check.
                                            drDescuento = dtArticulosDescuentos.NewRow();
                                            drDescuento["Nombre"] = dtDetallesArt.Rows[j].Cells["Nombre"].Value.ToString();
                                            drDescuento["CodigoArticulo"] = dtDetallesArt.Rows[j].Cells["codarticulo"].Value.ToString();
                                            // Same split as before: a filled vDescuento subtracts
                                            // the accumulated discount from the PrecioMadre line,
                                            // while an empty one starts from vt.
                                            if (dtDetallesArt.Rows[j].Cells["vDescuento"].Value != null)
                                            {
                                                cant = int.Parse(dtDetallesArt.Rows[j].Cells["cantidad"].Value.ToString());
                                                frac = int.Parse(dtDetallesArt.Rows[j].Cells["fraccion"].Value.ToString());
                                                vpos = int.Parse(dtDetallesArt.Rows[j].Cells["valor_pos"].Value.ToString());
                                                cant = cant * vpos;
                                                frac = frac + cant;
                                                total = decimal.Parse(dtDetallesArt.Rows[j].Cells["pvf"].Value.ToString());
                                                totalDesc = decimal.Parse(dtDetallesArt.Rows[j].Cells["PrecioMadre"].Value.ToString());
                                                // Gap rule as above: the gap is removed from the
                                                // base only when the prices differ and the quota is
                                                // neither -1 nor 100 or more.
                                                if (total != totalDesc && porcentajeneto != -1 && porcentajeneto < 100)
                                                {
                                                    // se multiplica por la cantidad el pvf y precio madre
                                                    total = frac * total;
                                                    totalDesc = frac * totalDesc;

                                                    vdesc_resto = porcentaje * total / totalDesc;
                                                    //resto el precio madre que se restaría el descuento
                                                    totalDesc -= total;
                                                }
                                                else
                                                    totalDesc = -1;

                                                // Accumulated discount to subtract from the repriced
                                                // line.
                                                descuento = decimal.Parse(dtDetallesArt.Rows[j].Cells["descAcumulado"].Value.ToString());

                                                // Reprices at PrecioMadre. For example, PrecioMadre
                                                // 5, 4 units and 2 already accumulated give
                                                // vDescuento 18 and vt 20.
                                                dtDetallesArt.Rows[j].Cells["vDescuento"].Value =
                                                    decimal.Parse(dtDetallesArt.Rows[j].Cells["PrecioMadre"].Value.ToString()) * decimal.Parse(frac.ToString())
                                                    - descuento;

                                                dtDetallesArt.Rows[j].Cells["vt"].Value
                                              = decimal.Parse(dtDetallesArt.Rows[j].Cells["PrecioMadre"].Value.ToString()) *
                                                 decimal.Parse(frac.ToString());
                                                //Se hace el cálculo del precio madre con la cantidad
                                                dtDetallesArt.Rows[j].Cells["pvf"].Value =
                                                decimal.Parse(dtDetallesArt.Rows[j].Cells["PrecioMadre"].Value.ToString());

                                                // se calcula el descuento por porcentaje multiplicado por la cantidad.
                                                if (totalDesc > 0)
                                                    vDescuento = (decimal.Parse(dtDetallesArt.Rows[j].Cells["vDescuento"].Value.ToString()) - totalDesc) * (porcentaje / 100);
                                                else
                                                    vDescuento = decimal.Parse(dtDetallesArt.Rows[j].Cells["vDescuento"].Value.ToString()) * (porcentaje / 100);

                                                // Rounded copy for the discount list; the cell
                                                // arithmetic below uses the unrounded value.
                                                drDescuento["Cantidad"] = Math.Round(vDescuento, 2, MidpointRounding.AwayFromZero).ToString();

                                                // Accumulates before the line is reduced; the order
                                                // does not change the result, since both steps use
                                                // the same vDescuento.
                                                descuento += vDescuento;
                                                dtDetallesArt.Rows[j].Cells["descAcumulado"].Value = descuento;

                                                // With the example above, porcentaje 10 and no gap:
                                                // the discount is 1.8, vDescuento 16.2 and
                                                // descAcumulado 3.8.
                                                dtDetallesArt.Rows[j].Cells["vDescuento"].Value =
                                                    decimal.Parse(dtDetallesArt.Rows[j].Cells["vDescuento"].Value.ToString()) - vDescuento;

                                                // vdescProm starts at this discount, or adds it to
                                                // an earlier promotion's amount.
                                                if (dtDetallesArt.Rows[j].Cells["vdescProm"].Value == null)
                                                {
                                                    dtDetallesArt.Rows[j].Cells["vdescProm"].Value = vDescuento.ToString();
                                                }
                                                else
                                                {
                                                    precio = vDescuento
                                                        + decimal.Parse(dtDetallesArt.Rows[j].Cells["vdescProm"].Value.ToString());

                                                    dtDetallesArt.Rows[j].Cells["vdescProm"].Value = precio.ToString();
                                                }
                                                // Added once here, after either vdescProm path.
                                                totalDescprom += vDescuento;

                                                tDescProm = totalDescprom;
                                                // Same idProm bookkeeping as in the coupon branch.
                                                if (!idprom.Equals(""))
                                                {
                                                    if (dtDetallesArt.Rows[j].Cells["idProm"].Value == null)
                                                        dtDetallesArt.Rows[j].Cells["idProm"].Value = "";
                                                    if (!dtDetallesArt.Rows[j].Cells["idProm"].Value.ToString().Contains(idprom))
                                                        dtDetallesArt.Rows[j].Cells["idProm"].Value = dtDetallesArt.Rows[j].Cells["idProm"].Value + "," + idprom;
                                                }
                                            }
                                            else
                                            {
                                                // Empty vDescuento: the base is the PrecioMadre line
                                                // in vt, and the accumulated discount is not
                                                // subtracted.
                                                cant = int.Parse(dtDetallesArt.Rows[j].Cells["cantidad"].Value.ToString());
                                                frac = int.Parse(dtDetallesArt.Rows[j].Cells["fraccion"].Value.ToString());
                                                vpos = int.Parse(dtDetallesArt.Rows[j].Cells["valor_pos"].Value.ToString());
                                                cant = cant * vpos;
                                                frac = frac + cant;
                                                total = decimal.Parse(dtDetallesArt.Rows[j].Cells["pvf"].Value.ToString());
                                                totalDesc = decimal.Parse(dtDetallesArt.Rows[j].Cells["PrecioMadre"].Value.ToString());
                                                if (total != totalDesc && porcentajeneto != -1 && porcentajeneto < 100)
                                                {
                                                    // se multiplica por la cantidad el pvf y precio madre
                                                    total = frac * total;
                                                    totalDesc = frac * totalDesc;

                                                    vdesc_resto = porcentaje * total / totalDesc;
                                                    //resto el precio madre que se restaría el descuento
                                                    totalDesc -= total;
                                                }
                                                else
                                                    totalDesc = -1;

                                                descuento = decimal.Parse(dtDetallesArt.Rows[j].Cells["descAcumulado"].Value.ToString());

                                                // vt is rebuilt at PrecioMadre before it is used as
                                                // the base.
                                                dtDetallesArt.Rows[j].Cells["vt"].Value
                                                  = decimal.Parse(dtDetallesArt.Rows[j].Cells["PrecioMadre"].Value.ToString())
                                                  * decimal.Parse(frac.ToString());

                                                dtDetallesArt.Rows[j].Cells["pvf"].Value =
                                                decimal.Parse(dtDetallesArt.Rows[j].Cells["PrecioMadre"].Value.ToString());

                                                // se calcula el descuento por porcentaje multiplicado por la cantidad.
                                                if (totalDesc > 0)
                                                    vDescuento = (decimal.Parse(dtDetallesArt.Rows[j].Cells["vt"].Value.ToString()) - totalDesc) * (porcentaje / 100);
                                                else
                                                    vDescuento = decimal.Parse(dtDetallesArt.Rows[j].Cells["vt"].Value.ToString()) * (porcentaje / 100);

                                                // Rounded to two decimals away from zero, so 1.005
                                                // is listed as 1.01.
                                                drDescuento["Cantidad"] = Math.Round(vDescuento, 2, MidpointRounding.AwayFromZero).ToString();

                                                // Running sum for tDescProm; the recount at the end
                                                // rebuilds totalDescprom from the cells.
                                                totalDescprom += vDescuento;

                                                descuento += vDescuento;
                                                dtDetallesArt.Rows[j].Cells["descAcumulado"].Value = descuento;

                                                // vDescuento becomes vt minus this discount.
                                                dtDetallesArt.Rows[j].Cells["vDescuento"].Value =
                                                decimal.Parse(dtDetallesArt.Rows[j].Cells["vt"].Value.ToString()) - vDescuento;

                                                // Same vdescProm accumulation as in the other
                                                // branches.
                                                if (dtDetallesArt.Rows[j].Cells["vdescProm"].Value == null)
                                                {
                                                    dtDetallesArt.Rows[j].Cells["vdescProm"].Value = vDescuento.ToString();
                                                }
                                                else
                                                {
                                                    precio = vDescuento
                                                        + decimal.Parse(dtDetallesArt.Rows[j].Cells["vdescProm"].Value.ToString());

                                                    dtDetallesArt.Rows[j].Cells["vdescProm"].Value = precio.ToString();
                                                }
                                                tDescProm = totalDescprom;
                                                if (!idprom.Equals(""))
                                                {
                                                    if (dtDetallesArt.Rows[j].Cells["idProm"].Value == null)
                                                        dtDetallesArt.Rows[j].Cells["idProm"].Value = "";
                                                    if (!dtDetallesArt.Rows[j].Cells["idProm"].Value.ToString().Contains(idprom))
                                                        dtDetallesArt.Rows[j].Cells["idProm"].Value = dtDetallesArt.Rows[j].Cells["idProm"].Value + "," + idprom;
                                                }
                                            }
                                            // One list row per discounted row in the coupon-free
                                            // case.
                                            dtArticulosDescuentos.Rows.Add(drDescuento);
                                        }
                                    }
                                    else
                                    {
                                        // Participating but unmarked row. A nonzero vDescuento is
                                        // kept and only re-stored as a decimal, and a missing
                                        // vdescProm becomes 0. A zero or empty vDescuento is reset
                                        // to the full vt with no promotional discount.
                                        if (dtDetallesArt.Rows[j].Cells["vDescuento"].Value != null && decimal.Parse(dtDetallesArt.Rows[j].Cells["vDescuento"].Value.ToString()) != 0)
                                        {
                                            dtDetallesArt.Rows[j].Cells["vDescuento"].Value = decimal.Parse(dtDetallesArt.Rows[j].Cells["vDescuento"].Value.ToString());

                                            if (dtDetallesArt.Rows[j].Cells["vdescProm"].Value != null)
                                                dtDetallesArt.Rows[j].Cells["vdescProm"].Value = decimal.Parse(dtDetallesArt.Rows[j].Cells["vdescProm"].Value.ToString());
                                            else
                                                dtDetallesArt.Rows[j].Cells["vdescProm"].Value = 0;
                                        }
                                        else
                                        {

                                            // Zero or empty values fall back to the undiscounted
                                            // line.
                                            dtDetallesArt.Rows[j].Cells["vDescuento"].Value = decimal.Parse(dtDetallesArt.Rows[j].Cells["vt"].Value.ToString());
                                            dtDetallesArt.Rows[j].Cells["vdescProm"].Value = 0;
                                        }
                                    }
                                }
                            }

                        }
                    }
                    else
                    {
                        // Rows outside the aplicaDsctos rule. In a promotion, a row marked "N" is
                        // put back to vt with a zero header discount. Any other mark gets the
                        // percentage on vt, recorded as vdescCab rather than vdescProm.
                        if (esProm)
                        {
                            decimal descuentoCabecera = 0;
                            if (dtDetallesArt.Rows[j].Cells["tieneProm"].Value.ToString().Equals("N"))
                            {
                                dtDetallesArt.Rows[j].Cells["vDescuento"].Value = decimal.Parse(dtDetallesArt.Rows[j].Cells["vt"].Value.ToString());
                                dtDetallesArt.Rows[j].Cells["vdescCab"].Value = descuentoCabecera.ToString();
                                totalDescprom += vDescuento;
                            }
                            else
                            {
                                // Example: vt 50 and porcentaje 10 give vdescCab 5 and vDescuento
                                // 45.
                                vDescuento = decimal.Parse(dtDetallesArt.Rows[j].Cells["vt"].Value.ToString()) * (porcentaje / 100);
                                dtDetallesArt.Rows[j].Cells["vDescuento"].Value = decimal.Parse(dtDetallesArt.Rows[j].Cells["vt"].Value.ToString()) - vDescuento;
                                dtDetallesArt.Rows[j].Cells["vdescCab"].Value = vDescuento.ToString();
                                totalDescprom += vDescuento;
                            }
                        }
                        else
                        {
                            // Without a promotion the discount is zero: vDescuento keeps its
                            // value, or takes vt when empty, and vdescCab becomes "0".
                            if (dtDetallesArt.Rows[j].Cells["vDescuento"].Value != null)
                            {
                                descuento = decimal.Parse(dtDetallesArt.Rows[j].Cells["vDescuento"].Value.ToString());
                                vDescuento = 0;
                                dtDetallesArt.Rows[j].Cells["vDescuento"].Value = decimal.Parse(dtDetallesArt.Rows[j].Cells["vDescuento"].Value.ToString()) - vDescuento;
                                dtDetallesArt.Rows[j].Cells["vdescCab"].Value = vDescuento.ToString();
                                totalDescprom += vDescuento;
                            }
                            else
                            {
                                descuento = decimal.Parse(dtDetallesArt.Rows[j].Cells["vt"].Value.ToString());
                                vDescuento = 0;
                                dtDetallesArt.Rows[j].Cells["vDescuento"].Value = decimal.Parse(dtDetallesArt.Rows[j].Cells["vt"].Value.ToString()) - vDescuento;
                                dtDetallesArt.Rows[j].Cells["vdescCab"].Value = vDescuento.ToString();
                                totalDescprom += vDescuento;
                            }
                        }
                    }
                }
            }
            // Runs for every call, including "Ninguno", so the totals always reflect the grid as
            // this method left it.
            cargarValoresReales(dtDetallesArt, esProm, IVA);
        }

        /// <summary>
        /// Método que distribuye los descuentos promocionales sobre el PVP y registra los artículos
        /// en la tabla de descuentos promocionales
        /// </summary>
        public void distDescuentosPromociones(ref System.Windows.Forms.DataGridView dtDetallesArt, decimal porcentaje, bool esProm, string idprom, string tipoArticuloParticipante, DataTable dtArticulosParticipantes, decimal valorExtra, DataTable dtArtiCupon, decimal IVA, bool esPromocional)
        {
            // Discount for the current row; it is replaced by 0 when the pvfAux cap applies.
            decimal vDescuento = 0;
            decimal precio = 0;
            // PVP line value after the discount, compared with the pvfAux line to decide whether
            // the discount is kept.
            decimal valorConDescuento;
            // pvfAux times units: the line at the auxiliary pvf, which caps what the discounted
            // PVP line may be.
            decimal valorPvfAux;
            decimal descuento;
            DataRow dr = null;
            DataRow drDescuento = null;
            // One promotional record per row. It is filled as the row is priced and added to the
            // table only in the coupon-free branch when the discount is nonzero.
            DataRow drPromocional;
            DataTable dtDescuentos = new DataTable();
            DataTable dtCupon = dtArtiCupon.Copy();
            // Whether the participant row says the laboratory takes the whole discount; copied
            // into asume_Total as "S" or "N".
            bool asumeTotal = false;
            // Laboratory share percentage from the participant row, or 0 when none is found.
            int porcentajeAsume = 0;
            // Units sold: cantidad * valor_pos + fraccion.
            int cant = 0;
            int frac = 0;
            int vpos = 0;

            // Discarded and rebuilt on each call, as in the other overload.
            dtArticulosDescuentos = new DataTable();
            dtArticulosDescuentos.Columns.Add("CodigoArticulo");
            dtArticulosDescuentos.Columns.Add("Nombre");
            dtArticulosDescuentos.Columns.Add("Cantidad");

            // Columns are added by name only, so every column holds strings, and numbers assigned
            // to them are stored as text.
            dtPV_PromocionesDescuentoPromocional = new DataTable();
            dtPV_PromocionesDescuentoPromocional.Columns.Add("codigo_Producto");
            dtPV_PromocionesDescuentoPromocional.Columns.Add("cantidad");
            dtPV_PromocionesDescuentoPromocional.Columns.Add("pvp");
            dtPV_PromocionesDescuentoPromocional.Columns.Add("pvf");
            dtPV_PromocionesDescuentoPromocional.Columns.Add("valor_Descuento");
            dtPV_PromocionesDescuentoPromocional.Columns.Add("valor_pos");
            dtPV_PromocionesDescuentoPromocional.Columns.Add("asume_Total");
            dtPV_PromocionesDescuentoPromocional.Columns.Add("porcentaje_descuento");
            dtPV_PromocionesDescuentoPromocional.Columns.Add("porcentaje_asume_lab");

            // With "Ninguno" nothing is marked or priced, but the totals are still recounted.
            if (tipoArticuloParticipante != "Ninguno")
            {
                totalDescprom = 0;
                tDescProm = 0;
                // Forces PVP pricing: AgregarTienePromocion then fills an empty PrecioMadre with
                // the row's vu.
                listaPrecioPromociones = "PVP";

                // Marks tieneProm for each row; AgregarTienePromocion decides this from the
                // coupons and the participant type.
                AgregarTienePromocion(dtDetallesArt, tipoArticuloParticipante, dtArticulosParticipantes, dtArtiCupon);

                // Same keys as in the other overload, needed by Rows.Find below.
                switch (tipoArticuloParticipante)
                {
                    case "N":
                    case "S":
                    case "P":
                        dtArticulosParticipantes.PrimaryKey = new DataColumn[] { dtArticulosParticipantes.Columns["CODIGO"] };
                        break;
                    case "C":
                        dtArticulosParticipantes.PrimaryKey = new DataColumn[] { dtArticulosParticipantes.Columns["Clase"] };
                        break;
                    case "L":
                        dtArticulosParticipantes.PrimaryKey = new DataColumn[] { dtArticulosParticipantes.Columns["Linea"], dtArticulosParticipantes.Columns["Clase"] };
                        break;
                    case "G":
                        dtArticulosParticipantes.PrimaryKey = new DataColumn[] { dtArticulosParticipantes.Columns["cod_nivel_segmento"] };
                        break;
                }

                for (int j = 0; j < dtDetallesArt.Rows.Count; j++)
                {
                    // Set on every row visited, and stays true after the call.
                    es_PromocionalPVP = true;
                    // Each row starts from the caller's full coupon table.
                    dtCupon = dtArtiCupon;
                    drPromocional = dtPV_PromocionesDescuentoPromocional.NewRow();

                    // Base percentage taken from the participant row that matches the article
                    // ("P"), the class and line ("L") or the class ("C"); other types give -1.
                    // This value is passed to porcentajeUnico as the base, so each row's base
                    // comes from the participant table rather than from the caller's argument.
                    porcentaje = porcentajeDescuentoPromocional(tipoArticuloParticipante, dtArticulosParticipantes,
                                                                dtDetallesArt.Rows[j].Cells["codarticulo"].Value.ToString(),
                                                                dtDetallesArt.Rows[j].Cells["idclase"].Value.ToString(),
                                                                dtDetallesArt.Rows[j].Cells["idlinea"].Value.ToString(),
                                                                dtDetallesArt.Rows[j].Cells["cod_nivel"].Value.ToString());
                    // Each helper sets its own RowFilter on the participant table's view, and the
                    // last filter set stays in place.
                    asumeTotal = asumeTotalLaboratorio(tipoArticuloParticipante, dtArticulosParticipantes,
                                                                dtDetallesArt.Rows[j].Cells["codarticulo"].Value.ToString(),
                                                                dtDetallesArt.Rows[j].Cells["idclase"].Value.ToString(),
                                                                dtDetallesArt.Rows[j].Cells["idlinea"].Value.ToString(),
                                                                dtDetallesArt.Rows[j].Cells["cod_nivel"].Value.ToString());
                    porcentajeAsume = porcentajeAsumeTotalLaboratorio(tipoArticuloParticipante, dtArticulosParticipantes,
                                                                dtDetallesArt.Rows[j].Cells["codarticulo"].Value.ToString(),
                                                                dtDetallesArt.Rows[j].Cells["idclase"].Value.ToString(),
                                                                dtDetallesArt.Rows[j].Cells["idlinea"].Value.ToString(),
                                                                dtDetallesArt.Rows[j].Cells["cod_nivel"].Value.ToString());

                    // Final percentage for the row, computed from the promotion tables with the
                    // participant percentage as its base.
                    Promociones.Clases.clsCalcularDescuento df = new Promociones.Clases.clsCalcularDescuento();

                    porcentaje = df.porcentajeUnico(dsTablasPromociones, dtDetallesArt.Rows[j].Cells["codarticulo"].Value.ToString(),
                                                                        dtDetallesArt.Rows[j].Cells["idclase"].Value.ToString(),
                                                                        dtDetallesArt.Rows[j].Cells["idLinea"].Value.ToString(),
                                                                        dtDetallesArt.Rows[j].Cells["cod_nivel"].Value.ToString(),
                                                                        cedulaCliente, porcentaje, idprom);

                    // Same participation lookup as in the other overload; only whether dr is
                    // non-null matters.
                    switch (tipoArticuloParticipante)//tipo de la promoción
                    {
                        case "S"://todos los artículos
                            dr = dtArticulosParticipantes.NewRow();
                            break;
                        case "N":
                        case "P"://porcentaje de artículo
                            dr = dtArticulosParticipantes.Rows.Find(dtDetallesArt.Rows[j].Cells["codarticulo"].Value.ToString());
                            break;
                        case "C"://porcentaje de clase
                            dr = dtArticulosParticipantes.Rows.Find(dtDetallesArt.Rows[j].Cells["idclase"].Value.ToString());
                            break;
                        case "L"://porcentaje de línea
                            dtArticulosParticipantes.DefaultView.RowFilter = "Clase=" + dtDetallesArt.Rows[j].Cells["idClase"].Value.ToString() + " and Linea=" + dtDetallesArt.Rows[j].Cells["idLinea"].Value.ToString();
                            dtDescuentos = dtArticulosParticipantes.DefaultView.ToTable().Copy();
                            if (dtDescuentos.Rows.Count > 0)
                                dr = dtArticulosParticipantes.Rows[0];
                            else
                                dr = null;
                            break;
                        case "G"://segmentos
                            dr = dtArticulosParticipantes.Rows.Find(dtDetallesArt.Rows[j].Cells["cod_nivel"].Value.ToString());
                            break;
                    }
                    // Only rows with aplicaDsctos "N" or "S" may be priced here; this overload has
                    // no pro_valida_restringido_dscto check.
                    if (dtDetallesArt.Rows[j].Cells["aplicaDsctos"].Value.ToString().Equals("N") || dtDetallesArt.Rows[j].Cells["aplicaDsctos"].Value.ToString().Equals("S"))
                    {
                        if (dr != null)
                        {
                            vDescuento = 0;

                            // Without esProm, participating rows are left unchanged.
                            if (esProm)
                            {
                                if (dtDetallesArt.Rows[j].Cells["tieneProm"].Value.Equals("S"))
                                {
                                    if (dtCupon.Columns.Contains("idpromociones"))
                                    {
                                        dtCupon.DefaultView.RowFilter = "idPromociones=" + idprom;
                                        dtCupon = dtCupon.DefaultView.ToTable();
                                    }

                                    // Coupon path: it needs at least one tienecupon = 'S' row for
                                    // the promotion. The row is discounted on its current value,
                                    // without repricing to PVP and without checking pvfAux.
                                    if (dtCupon.Rows.Count > 0)
                                    {
                                        dtCupon.DefaultView.RowFilter = "tienecupon='S'";
                                        dtCupon = dtCupon.DefaultView.ToTable();
                                        if (dtCupon.Rows.Count > 0)
                                        {
                                            drDescuento = dtArticulosDescuentos.NewRow();
                                            drDescuento["Nombre"] = dtDetallesArt.Rows[j].Cells["Nombre"].Value.ToString();
                                            drDescuento["CodigoArticulo"] = dtDetallesArt.Rows[j].Cells["codarticulo"].Value.ToString();
                                            // Fills the promotional record with the code, units,
                                            // PVP, pvf, pack size and both percentages.
                                            drPromocional["codigo_Producto"] = dtDetallesArt.Rows[j].Cells["codarticulo"].Value.ToString();

                                            cant = int.Parse(dtDetallesArt.Rows[j].Cells["cantidad"].Value.ToString());
                                            frac = int.Parse(dtDetallesArt.Rows[j].Cells["fraccion"].Value.ToString());
                                            vpos = int.Parse(dtDetallesArt.Rows[j].Cells["valor_pos"].Value.ToString());
                                            cant = cant * vpos;
                                            frac = frac + cant;

                                            // Units as a count: for example, 2 packs of 10 plus 3
                                            // loose units give 23.
                                            drPromocional["cantidad"] = frac;
                                            drPromocional["pvp"] = dtDetallesArt.Rows[j].Cells["vu"].Value.ToString();
                                            drPromocional["pvf"] = dtDetallesArt.Rows[j].Cells["pvf"].Value.ToString();
                                            drPromocional["valor_pos"] = dtDetallesArt.Rows[j].Cells["valor_pos"].Value.ToString();
                                            // Stored as the text "S" or "N".
                                            if (asumeTotal)
                                                drPromocional["asume_Total"] = "S";
                                            else
                                                drPromocional["asume_Total"] = "N";
                                            drPromocional["porcentaje_descuento"] = porcentaje;
                                            drPromocional["porcentaje_asume_lab"] = porcentajeAsume;

                                            if (dtDetallesArt.Rows[j].Cells["vDescuento"].Value != null)
                                            {
                                                // Example: vDescuento 50 and porcentaje 10 give a
                                                // discount of 5, a new vDescuento of 45, and 5 added
                                                // to vdescProm.
                                                vDescuento = decimal.Parse(dtDetallesArt.Rows[j].Cells["vDescuento"].Value.ToString()) * (porcentaje / 100);

                                                drDescuento["Cantidad"] = Math.Round(vDescuento, 2, MidpointRounding.AwayFromZero).ToString();

                                                dtDetallesArt.Rows[j].Cells["vDescuento"].Value =
                                                    decimal.Parse(dtDetallesArt.Rows[j].Cells["vDescuento"].Value.ToString()) - vDescuento;

                                                if (dtDetallesArt.Rows[j].Cells["vdescProm"].Value == null)
                                                {
                                                    dtDetallesArt.Rows[j].Cells["vdescProm"].Value = vDescuento.ToString();
                                                }
                                                else
                                                {
                                                    precio = vDescuento
                                                        + decimal.Parse(dtDetallesArt.Rows[j].Cells["vdescProm"].Value.ToString());

                                                    dtDetallesArt.Rows[j].Cells["vdescProm"].Value = precio.ToString();
                                                }
                                                totalDescprom += vDescuento;

                                                tDescProm = totalDescprom;
                                                if (!idprom.Equals(""))
                                                {
                                                    if (dtDetallesArt.Rows[j].Cells["idProm"].Value == null)
                                                        dtDetallesArt.Rows[j].Cells["idProm"].Value = "";
                                                    if (!dtDetallesArt.Rows[j].Cells["idProm"].Value.ToString().Contains(idprom))
                                                        dtDetallesArt.Rows[j].Cells["idProm"].Value = dtDetallesArt.Rows[j].Cells["idProm"].Value + "," + idprom;
                                                }
                                            }
                                            else
                                            {
                                                // Empty vDescuento: the discount is taken on vt, and
                                                // vDescuento becomes vt minus it.
                                                vDescuento = decimal.Parse(dtDetallesArt.Rows[j].Cells["vt"].Value.ToString()) * (porcentaje / 100);

                                                drDescuento["Cantidad"] = Math.Round(vDescuento, 2, MidpointRounding.AwayFromZero).ToString();

                                                totalDescprom += vDescuento;

                                                dtDetallesArt.Rows[j].Cells["vDescuento"].Value =
                                                decimal.Parse(dtDetallesArt.Rows[j].Cells["vt"].Value.ToString()) - vDescuento;

                                                if (dtDetallesArt.Rows[j].Cells["vdescProm"].Value == null)
                                                {
                                                    dtDetallesArt.Rows[j].Cells["vdescProm"].Value = vDescuento.ToString();
                                                }
                                                else
                                                {
                                                    precio = vDescuento
                                                        + decimal.Parse(dtDetallesArt.Rows[j].Cells["vdescProm"].Value.ToString());

                                                    dtDetallesArt.Rows[j].Cells["vdescProm"].Value = precio.ToString();
                                                }
                                                tDescProm = totalDescprom;
                                                if (!idprom.Equals(""))
                                                {
                                                    if (dtDetallesArt.Rows[j].Cells["idProm"].Value == null)
                                                        dtDetallesArt.Rows[j].Cells["idProm"].Value = "";
                                                    if (!dtDetallesArt.Rows[j].Cells["idProm"].Value.ToString().Contains(idprom))
                                                        dtDetallesArt.Rows[j].Cells["idProm"].Value = dtDetallesArt.Rows[j].Cells["idProm"].Value + "," + idprom;
                                                }
                                            }
                                            // Listed once per row on this path, whatever the
                                            // amount.
                                            dtArticulosDescuentos.Rows.Add(drDescuento);
                                        }
                                    }
                                    else
                                    {
                                        // Coupon-free path: the row is repriced at PVP (vu) and
                                        // may be capped at pvfAux.
                                        drDescuento = dtArticulosDescuentos.NewRow();
                                        drDescuento["Nombre"] = dtDetallesArt.Rows[j].Cells["Nombre"].Value.ToString();
                                        drDescuento["CodigoArticulo"] = dtDetallesArt.Rows[j].Cells["codarticulo"].Value.ToString();
                                        drPromocional["codigo_Producto"] = dtDetallesArt.Rows[j].Cells["codarticulo"].Value.ToString();

                                        cant = int.Parse(dtDetallesArt.Rows[j].Cells["cantidad"].Value.ToString());
                                        frac = int.Parse(dtDetallesArt.Rows[j].Cells["fraccion"].Value.ToString());
                                        vpos = int.Parse(dtDetallesArt.Rows[j].Cells["valor_pos"].Value.ToString());
                                        cant = cant * vpos;
                                        frac = frac + cant;

                                        drPromocional["cantidad"] = frac;
                                        drPromocional["pvp"] = dtDetallesArt.Rows[j].Cells["vu"].Value.ToString();
                                        drPromocional["pvf"] = dtDetallesArt.Rows[j].Cells["pvf"].Value.ToString();
                                        drPromocional["valor_pos"] = dtDetallesArt.Rows[j].Cells["valor_pos"].Value.ToString();
                                        if (asumeTotal)
                                            drPromocional["asume_Total"] = "S";
                                        else
                                            drPromocional["asume_Total"] = "N";
                                        drPromocional["porcentaje_descuento"] = porcentaje;
                                        drPromocional["porcentaje_asume_lab"] = porcentajeAsume;

                                        // Filled vDescuento: the base is the PVP line minus the
                                        // accumulated discount.
                                        if (dtDetallesArt.Rows[j].Cells["vDescuento"].Value != null)
                                        {
                                            descuento = decimal.Parse(dtDetallesArt.Rows[j].Cells["descAcumulado"].Value.ToString());

                                            // Example: vu 12, 2 units and nothing accumulated give
                                            // vDescuento 24, vt 24 and pvf 12.
                                            dtDetallesArt.Rows[j].Cells["vDescuento"].Value =
                                                decimal.Parse(dtDetallesArt.Rows[j].Cells["vu"].Value.ToString()) * decimal.Parse(frac.ToString())
                                                - descuento;

                                            dtDetallesArt.Rows[j].Cells["vt"].Value
                                              = decimal.Parse(dtDetallesArt.Rows[j].Cells["vu"].Value.ToString()) *
                                                 decimal.Parse(frac.ToString());
                                            //Se hace el cálculo del PVP con la cantidad
                                            dtDetallesArt.Rows[j].Cells["pvf"].Value =
                                            decimal.Parse(dtDetallesArt.Rows[j].Cells["vu"].Value.ToString());

                                            // 10 percent of 24 gives a discount of 2.4.
                                            vDescuento = decimal.Parse(dtDetallesArt.Rows[j].Cells["vDescuento"].Value.ToString()) * (porcentaje / 100);

                                            drDescuento["Cantidad"] = Math.Round(vDescuento, 2, MidpointRounding.AwayFromZero).ToString();
                                            // Both records get the rounded amount before the
                                            // pvfAux check, so a row capped below still holds 2.4
                                            // in them. They are added to the tables only when
                                            // vDescuento stays nonzero.
                                            drPromocional["valor_Descuento"] = Math.Round(vDescuento, 2, MidpointRounding.AwayFromZero).ToString();

                                            valorConDescuento = decimal.Parse(dtDetallesArt.Rows[j].Cells["vDescuento"].Value.ToString()) - vDescuento;
                                            // pvfAux 10 gives a pvfAux line of 20; pvfAux 11 gives
                                            // 22.
                                            valorPvfAux = decimal.Parse(dtDetallesArt.Rows[j].Cells["pvfAux"].Value.ToString()) * decimal.Parse(frac.ToString());

                                            //Si el precio original es menor que el PVP con descuento se mantiene el precio original
                                            if (valorPvfAux < valorConDescuento)
                                            {
                                                // With pvfAux 10, 20 < 21.6, so the line drops to
                                                // 20, pvf to 10 and vDescuento to 20 minus the
                                                // accumulated discount; no promotional discount is
                                                // recorded. With pvfAux 11, 22 is not below 21.6, so
                                                // the 2.4 discount stands.
                                                dtDetallesArt.Rows[j].Cells["vt"].Value =
                                                    decimal.Parse(dtDetallesArt.Rows[j].Cells["pvfAux"].Value.ToString()) * frac;
                                                dtDetallesArt.Rows[j].Cells["pvf"].Value =
                                                    decimal.Parse(dtDetallesArt.Rows[j].Cells["pvfAux"].Value.ToString());
                                                dtDetallesArt.Rows[j].Cells["vDescuento"].Value =
                                                    decimal.Parse(dtDetallesArt.Rows[j].Cells["pvfAux"].Value.ToString()) * frac - descuento;
                                                vDescuento = 0;
                                                // Clearing PrecioMadre lets a later
                                                // AgregarTienePromocion fill it again.
                                                dtDetallesArt.Rows[j].Cells["PrecioMadre"].Value = "";
                                            }

                                            // descAcumulado grows only by a discount that was
                                            // kept.
                                            descuento += vDescuento;
                                            dtDetallesArt.Rows[j].Cells["descAcumulado"].Value = descuento;

                                            // Final line value: 24 - 2.4 = 21.6 in the uncapped
                                            // example, and unchanged in the capped one.
                                            dtDetallesArt.Rows[j].Cells["vDescuento"].Value =
                                                decimal.Parse(dtDetallesArt.Rows[j].Cells["vDescuento"].Value.ToString()) - vDescuento;

                                            // vdescProm takes this discount or adds it to an
                                            // earlier amount; a capped row adds 0.
                                            if (dtDetallesArt.Rows[j].Cells["vdescProm"].Value == null)
                                            {
                                                dtDetallesArt.Rows[j].Cells["vdescProm"].Value = vDescuento.ToString();
                                            }
                                            else
                                            {
                                                precio = vDescuento
                                                    + decimal.Parse(dtDetallesArt.Rows[j].Cells["vdescProm"].Value.ToString());

                                                dtDetallesArt.Rows[j].Cells["vdescProm"].Value = precio.ToString();
                                            }
                                            totalDescprom += vDescuento;

                                            tDescProm = totalDescprom;
                                            if (!idprom.Equals(""))
                                            {
                                                if (dtDetallesArt.Rows[j].Cells["idProm"].Value == null)
                                                    dtDetallesArt.Rows[j].Cells["idProm"].Value = "";
                                                if (!dtDetallesArt.Rows[j].Cells["idProm"].Value.ToString().Contains(idprom))
                                                    dtDetallesArt.Rows[j].Cells["idProm"].Value = dtDetallesArt.Rows[j].Cells["idProm"].Value + "," + idprom;
                                            }
                                        }
                                        else
                                        {
                                            // Empty vDescuento: the base is vtotalPVP, which also
                                            // replaces vt, and pvf becomes vu; no pvfAux cap
                                            // applies. vtotalPVP 30 with 10 percent gives a
                                            // discount of 3 and a line of 27.
                                            vDescuento = decimal.Parse(dtDetallesArt.Rows[j].Cells["vtotalPVP"].Value.ToString()) * (porcentaje / 100);

                                            drDescuento["Cantidad"] = Math.Round(vDescuento, 2, MidpointRounding.AwayFromZero).ToString();
                                            drPromocional["valor_Descuento"] = Math.Round(vDescuento, 2, MidpointRounding.AwayFromZero).ToString();
                                            dtDetallesArt.Rows[j].Cells["vt"].Value = decimal.Parse(dtDetallesArt.Rows[j].Cells["vtotalPVP"].Value.ToString());
                                            dtDetallesArt.Rows[j].Cells["pvf"].Value = decimal.Parse(dtDetallesArt.Rows[j].Cells["vu"].Value.ToString());

                                            totalDescprom += vDescuento;

                                            dtDetallesArt.Rows[j].Cells["vDescuento"].Value =
                                            decimal.Parse(dtDetallesArt.Rows[j].Cells["vtotalPVP"].Value.ToString()) - vDescuento;

                                            if (dtDetallesArt.Rows[j].Cells["vdescProm"].Value == null)
                                            {
                                                dtDetallesArt.Rows[j].Cells["vdescProm"].Value = vDescuento.ToString();
                                            }
                                            else
                                            {
                                                precio = vDescuento
                                                    + decimal.Parse(dtDetallesArt.Rows[j].Cells["vdescProm"].Value.ToString());

                                                dtDetallesArt.Rows[j].Cells["vdescProm"].Value = precio.ToString();
                                            }
                                            tDescProm = totalDescprom;
                                            if (!idprom.Equals(""))
                                            {
                                                if (dtDetallesArt.Rows[j].Cells["idProm"].Value == null)
                                                    dtDetallesArt.Rows[j].Cells["idProm"].Value = "";
                                                if (!dtDetallesArt.Rows[j].Cells["idProm"].Value.ToString().Contains(idprom))
                                                    dtDetallesArt.Rows[j].Cells["idProm"].Value = dtDetallesArt.Rows[j].Cells["idProm"].Value + "," + idprom;
                                            }
                                        }
                                        // On this path, rows with a zero discount, including
                                        // capped rows, are listed in neither table.
                                        if (vDescuento != 0)
                                        {
                                            dtArticulosDescuentos.Rows.Add(drDescuento);
                                            // drPromocional gets valor_Descuento on both paths.
                                            dtPV_PromocionesDescuentoPromocional.Rows.Add(drPromocional);
                                        }
                                    }
                                }
                                else
                                {
                                    // Unmarked participating rows follow the same reset rules as
                                    // in the other overload.
                                    if (dtDetallesArt.Rows[j].Cells["vDescuento"].Value != null && decimal.Parse(dtDetallesArt.Rows[j].Cells["vDescuento"].Value.ToString()) != 0)
                                    {
                                        dtDetallesArt.Rows[j].Cells["vDescuento"].Value = decimal.Parse(dtDetallesArt.Rows[j].Cells["vDescuento"].Value.ToString());

                                        if (dtDetallesArt.Rows[j].Cells["vdescProm"].Value != null)
                                            dtDetallesArt.Rows[j].Cells["vdescProm"].Value = decimal.Parse(dtDetallesArt.Rows[j].Cells["vdescProm"].Value.ToString());
                                        else
                                            dtDetallesArt.Rows[j].Cells["vdescProm"].Value = 0;
                                    }
                                    else
                                    {
                                        dtDetallesArt.Rows[j].Cells["vDescuento"].Value = decimal.Parse(dtDetallesArt.Rows[j].Cells["vt"].Value.ToString());
                                        dtDetallesArt.Rows[j].Cells["vdescProm"].Value = 0;
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        // Rows outside the aplicaDsctos rule follow the same header-discount rules
                        // as in the other overload, using the percentage computed for this row.
                        if (esProm)
                        {
                            decimal descuentoCabecera = 0;
                            if (dtDetallesArt.Rows[j].Cells["tieneProm"].Value.ToString().Equals("N"))
                            {
                                dtDetallesArt.Rows[j].Cells["vDescuento"].Value = decimal.Parse(dtDetallesArt.Rows[j].Cells["vt"].Value.ToString());
                                dtDetallesArt.Rows[j].Cells["vdescCab"].Value = descuentoCabecera.ToString();
                                totalDescprom += vDescuento;
                            }
                            else
                            {
                                // Example: vt 40 and porcentaje 5 give vdescCab 2 and vDescuento
                                // 38.
                                vDescuento = decimal.Parse(dtDetallesArt.Rows[j].Cells["vt"].Value.ToString()) * (porcentaje / 100);
                                dtDetallesArt.Rows[j].Cells["vDescuento"].Value = decimal.Parse(dtDetallesArt.Rows[j].Cells["vt"].Value.ToString()) - vDescuento;
                                dtDetallesArt.Rows[j].Cells["vdescCab"].Value = vDescuento.ToString();
                                totalDescprom += vDescuento;
                            }
                        }
                        else
                        {
                            // No promotion: the discount is zero, vDescuento is kept or set to vt,
                            // and vdescCab becomes "0".
                            if (dtDetallesArt.Rows[j].Cells["vDescuento"].Value != null)
                            {
                                descuento = decimal.Parse(dtDetallesArt.Rows[j].Cells["vDescuento"].Value.ToString());
                                vDescuento = 0;
                                dtDetallesArt.Rows[j].Cells["vDescuento"].Value = decimal.Parse(dtDetallesArt.Rows[j].Cells["vDescuento"].Value.ToString()) - vDescuento;
                                dtDetallesArt.Rows[j].Cells["vdescCab"].Value = vDescuento.ToString();
                                totalDescprom += vDescuento;
                            }
                            else
                            {
                                descuento = decimal.Parse(dtDetallesArt.Rows[j].Cells["vt"].Value.ToString());
                                vDescuento = 0;
                                dtDetallesArt.Rows[j].Cells["vDescuento"].Value = decimal.Parse(dtDetallesArt.Rows[j].Cells["vt"].Value.ToString()) - vDescuento;
                                dtDetallesArt.Rows[j].Cells["vdescCab"].Value = vDescuento.ToString();
                                totalDescprom += vDescuento;
                            }
                        }
                    }
                }
            }
            // Recounts all totals from the cells, replacing the running totalDescprom.
            cargarValoresReales(dtDetallesArt, esProm, IVA);
        }

        /// <summary>
        /// Obtiene el porcentaje de descuento del artículo según el tipo de promoción (P, L, C)
        /// </summary>
        /// <returns>El porcentaje de descuento o -1 si no se encuentra</returns>
        private decimal porcentajeDescuentoPromocional(string tipoPromocionArticulos, DataTable dtArticulosParticipantes, string codigoArticulo, string clase, string linea, string cod_nivel)
        {
            DataTable dtResultado;
            // Each case narrows the participant table's default view and reads the first match;
            // the filter remains on the view afterwards. Values are compared as quoted text, and a
            // DBNull percentage makes decimal.Parse throw.
            switch (tipoPromocionArticulos)
            {
                // Article match on codigo; the percentage comes from par_cantidad_descuento.
                case "P":
                    dtArticulosParticipantes.DefaultView.RowFilter = "codigo='" + codigoArticulo + "'";
                    dtResultado = dtArticulosParticipantes.DefaultView.ToTable().Copy();
                    if (dtResultado.Rows.Count > 0)
                        return decimal.Parse(dtResultado.Rows[0]["par_cantidad_descuento"].ToString());
                    return -1;
                // Class and line must both match; the percentage comes from
                // pli_cantidad_descuento.
                case "L":
                    dtArticulosParticipantes.DefaultView.RowFilter = "Clase='" + clase + "' and Linea='" + linea + "'";
                    dtResultado = dtArticulosParticipantes.DefaultView.ToTable().Copy();
                    if (dtResultado.Rows.Count > 0)
                        return decimal.Parse(dtResultado.Rows[0]["pli_cantidad_descuento"].ToString());
                    return -1;
                // Class match; the percentage comes from pcl_cantidad_descuento.
                case "C":
                    dtArticulosParticipantes.DefaultView.RowFilter = "Clase='" + clase + "'";
                    dtResultado = dtArticulosParticipantes.DefaultView.ToTable().Copy();
                    if (dtResultado.Rows.Count > 0)
                        return decimal.Parse(dtResultado.Rows[0]["pcl_cantidad_descuento"].ToString());
                    return -1;
                // "S", "N", "G" and any other type always yield -1, which then goes to
                // porcentajeUnico as the base.
                default:
                    return -1;
            }
        }

        /// <summary>
        /// Obtiene el porcentaje que asume el laboratorio según el tipo de promoción (P, L, C)
        /// </summary>
        /// <returns>El porcentaje que asume el laboratorio o 0 si no se encuentra</returns>
        private int porcentajeAsumeTotalLaboratorio(string tipoPromocionArticulos, DataTable dtArticulosParticipantes, string codigoArticulo, string clase, string linea, string cod_nivel)
        {
            DataTable dtResultado;
            // Same lookups as porcentajeDescuentoPromocional, but the share is parsed with
            // int.Parse. The column must therefore hold whole-number text; a value such as 12.5
            // would throw.
            switch (tipoPromocionArticulos)
            {
                case "P":
                    dtArticulosParticipantes.DefaultView.RowFilter = "codigo='" + codigoArticulo + "'";
                    dtResultado = dtArticulosParticipantes.DefaultView.ToTable().Copy();
                    if (dtResultado.Rows.Count > 0)
                        return int.Parse(dtResultado.Rows[0]["par_porcentaje_asume"].ToString());
                    // No matching article gives 0.
                    return 0;
                case "L":
                    dtArticulosParticipantes.DefaultView.RowFilter = "Clase='" + clase + "' and Linea='" + linea + "'";
                    dtResultado = dtArticulosParticipantes.DefaultView.ToTable().Copy();
                    if (dtResultado.Rows.Count > 0)
                        return int.Parse(dtResultado.Rows[0]["pli_porcentaje_asume"].ToString());
                    return 0;
                case "C":
                    dtArticulosParticipantes.DefaultView.RowFilter = "clase='" + clase + "'";
                    dtResultado = dtArticulosParticipantes.DefaultView.ToTable().Copy();
                    if (dtResultado.Rows.Count > 0)
                        return int.Parse(dtResultado.Rows[0]["pcl_porcentaje_asume"].ToString());
                    return 0;
                default:
                    // Types other than "P", "L" and "C" give 0.
                    return 0;
            }
        }

        /// <summary>
        /// Verifica si el laboratorio asume el total del descuento según el tipo de promoción (P, L, C)
        /// </summary>
        /// <returns>true si el laboratorio asume el total</returns>
        private bool asumeTotalLaboratorio(string tipoPromocionArticulos, DataTable dtArticulosParticipantes, string codigoArticulo, string clase, string linea, string cod_nivel)
        {
            DataTable dtResultado;
            // True only when the first matching row's flag is exactly "S". No match, any other
            // value or an unsupported type gives false.
            switch (tipoPromocionArticulos)
            {
                case "P":
                    dtArticulosParticipantes.DefaultView.RowFilter = "codigo='" + codigoArticulo + "'";
                    dtResultado = dtArticulosParticipantes.DefaultView.ToTable().Copy();
                    if (dtResultado.Rows.Count > 0 && dtResultado.Rows[0]["par_asume_total"].ToString() == "S")
                        return true;
                    return false;
                case "L":
                    dtArticulosParticipantes.DefaultView.RowFilter = "Clase='" + clase + "' and Linea='" + linea + "'";
                    dtResultado = dtArticulosParticipantes.DefaultView.ToTable().Copy();
                    if (dtResultado.Rows.Count > 0 && dtResultado.Rows[0]["pli_asume_total"].ToString() == "S")
                        return true;
                    return false;
                case "C":
                    dtArticulosParticipantes.DefaultView.RowFilter = "clase='" + clase + "'";
                    dtResultado = dtArticulosParticipantes.DefaultView.ToTable().Copy();
                    if (dtResultado.Rows.Count > 0 && dtResultado.Rows[0]["pcl_asume_total"].ToString() == "S")
                        return true;
                    return false;
                default:
                    return false;
            }
        }


        /// <summary>
        /// Método que asigna al dgv de los detalles si tiene o no promocion.
        /// </summary>
        /// <param name="tipoArticuloParticipante">El tipo de artículo participante en la promoción(L,P,C,S,G)</param>
        /// <param name="dtArticuloParticipante">La tabla del promedio laboratorio</param>
        /// <param name="dtDetallesArt">El dgv de los detalles del artículo</param>
        private void AgregarTienePromocion(DataGridView dtDetallesArt, string tipoArticuloParticipante, DataTable dtArticuloParticipante, DataTable dtArtCupon)
        {
            int j;
            DataRow dr;
            // Set when any coupon row has arte_tipo_articulo 'F' and tieneCupon 'S'. In the "S"
            // case this makes every eligible row participate without per-article coupon matching.
            bool tieneCuponFarmacia = false;

            // Each path writes "S" only to rows that qualify. Where a row does not qualify, the
            // path keeps an existing "S" or writes "N", and some paths leave tieneProm untouched.
            // PrecioMadre is filled only when it is null, empty or "0", so a price set by an
            // earlier promotion is kept.
            switch (tipoArticuloParticipante)
            {
                case "S":
                    DataTable dtCuponFarmacia;
                    // Filters the caller's coupon view to 'F'-type coupons with tieneCupon 'S'; an
                    // empty coupon table yields an empty result.
                    if (dtArtCupon.Rows.Count > 0 && dtArtCupon != null)
                    {
                        dtArtCupon.DefaultView.RowFilter = "arte_tipo_articulo='F' and tieneCupon='S'";
                        dtCuponFarmacia = dtArtCupon.DefaultView.ToTable().Copy();
                    }
                    else
                        dtCuponFarmacia = new DataTable();
                    if (dtCuponFarmacia.Rows.Count > 0)
                    {
                        tieneCuponFarmacia = true;
                    }

                    for (j = 0; j < dtDetallesArt.Rows.Count; j++)
                    {
                        // With coupons present and none of the 'F' kind, an eligible row
                        // participates only if a tieneCupon 'S' coupon names its article as
                        // CodigoPremio. Eligible rows without such a coupon get "N", and so do all
                        // rows when no coupon has tieneCupon 'S'.
                        if (dtArtCupon.Rows.Count > 0 && !tieneCuponFarmacia)
                        {
                            // The full table is saved because dtArtCupon is replaced by filtered
                            // copies for this row. It is restored at the end of the iteration so
                            // the next row filters from all coupons.
                            DataTable dtArtCuponCompleto = dtArtCupon.Copy();
                            dtArtCupon.DefaultView.RowFilter = "TIENECUPON='S'";
                            dtArtCupon = dtArtCupon.DefaultView.ToTable();
                            if (dtArtCupon.Rows.Count > 0)
                            {
                                // Eligible rows are those with aplicaDsctos "N" or "S"; the others
                                // keep "S" or become "N".
                                if (dtDetallesArt.Rows[j].Cells["aplicaDsctos"].Value.ToString().Equals("N") || dtDetallesArt.Rows[j].Cells["aplicaDsctos"].Value.ToString().Equals("S"))
                                {
                                    dtArtCupon.DefaultView.RowFilter = "CodigoPremio='" + dtDetallesArt.Rows[j].Cells["codarticulo"].Value.ToString() + "' and TieneCupon='S'";
                                    DataTable dt = dtArtCupon.DefaultView.ToTable();
                                    if (dt.Rows.Count > 0)
                                    {
                                        // Fills PrecioMadre from the chosen price list only when
                                        // it has no usable value.
                                        if (dtDetallesArt.Rows[j].Cells["PrecioMadre"].Value == null || dtDetallesArt.Rows[j].Cells["PrecioMadre"].Value.ToString() == "" || dtDetallesArt.Rows[j].Cells["PrecioMadre"].Value.ToString() == "0")
                                        {
                                            dtDetallesArt.Rows[j].Cells["PrecioMadre"].Value =
                                            obtenerValorListaPromocion(dtDetallesArt.Rows[j].Cells["codarticulo"].Value.ToString(),
                                            dtDetallesArt.Rows[j].Cells["pvf"].Value.ToString(), dtDetallesArt.Rows[j].Cells["vu"].Value.ToString());
                                        }
                                        dtDetallesArt.Rows[j].Cells["tieneProm"].Value = "S";
                                    }
                                    else
                                        dtDetallesArt.Rows[j].Cells["tieneProm"].Value = "N";
                                }
                                else
                                {
                                    if (dtDetallesArt.Rows[j].Cells["tieneProm"].Value.ToString() != "S")
                                        dtDetallesArt.Rows[j].Cells["tieneProm"].Value = "N";
                                }
                            }
                            else
                                dtDetallesArt.Rows[j].Cells["tieneProm"].Value = "N";

                            dtArtCupon = dtArtCuponCompleto.Copy();
                        }
                        else
                        {
                            // No coupons, or an 'F'-type coupon present: every eligible row
                            // participates.
                            if (dtDetallesArt.Rows[j].Cells["aplicaDsctos"].Value.ToString().Equals("N") || dtDetallesArt.Rows[j].Cells["aplicaDsctos"].Value.ToString().Equals("S"))
                            {
                                if (dtDetallesArt.Rows[j].Cells["PrecioMadre"].Value == null || dtDetallesArt.Rows[j].Cells["PrecioMadre"].Value.ToString() == "" || dtDetallesArt.Rows[j].Cells["PrecioMadre"].Value.ToString() == "0")
                                {
                                    dtDetallesArt.Rows[j].Cells["PrecioMadre"].Value =
                                    obtenerValorListaPromocion(dtDetallesArt.Rows[j].Cells["codarticulo"].Value.ToString(),
                                    dtDetallesArt.Rows[j].Cells["pvf"].Value.ToString(), dtDetallesArt.Rows[j].Cells["vu"].Value.ToString());
                                }
                                dtDetallesArt.Rows[j].Cells["tieneProm"].Value = "S";
                            }
                            else
                            {
                                if (dtDetallesArt.Rows[j].Cells["tieneProm"].Value.ToString() != "S")
                                    dtDetallesArt.Rows[j].Cells["tieneProm"].Value = "N";
                            }
                        }
                    }
                    // Returns here; the effect is the same as a break.
                    return;
                case "P":
                    // Keyed on CODIGO so each row's article can be found with Rows.Find.
                    DataColumn[] llavesP = new DataColumn[1];
                    llavesP[0] = dtArticuloParticipante.Columns["CODIGO"];
                    dtArticuloParticipante.PrimaryKey = llavesP;
                    for (j = 0; j < dtDetallesArt.Rows.Count; j++)
                    {
                        // With coupons, an eligible row must be a listed article and also the
                        // CodigoPremio of a tieneCupon 'S' coupon; a listed article without such a
                        // coupon gets "N". An eligible row whose article is not listed keeps its
                        // tieneProm, and so does every row when no coupon has tieneCupon 'S'.
                        // Ineligible rows keep "S" or get "N".
                        if (dtArtCupon.Rows.Count > 0)
                        {
                            DataTable dtArtCuponCompleto = dtArtCupon.Copy();
                            dtArtCupon.DefaultView.RowFilter = "TIENECUPON='S'";
                            dtArtCupon = dtArtCupon.DefaultView.ToTable();
                            if (dtArtCupon.Rows.Count > 0)
                            {
                                if (dtDetallesArt.Rows[j].Cells["aplicaDsctos"].Value.ToString().Equals("N") || dtDetallesArt.Rows[j].Cells["aplicaDsctos"].Value.ToString().Equals("S"))
                                {
                                    dr = dtArticuloParticipante.Rows.Find(dtDetallesArt.Rows[j].Cells["codarticulo"].Value.ToString());
                                    if (dr != null)
                                    {
                                        dtArtCupon.DefaultView.RowFilter = "CodigoPremio='" + dtDetallesArt.Rows[j].Cells["codarticulo"].Value.ToString() + "' and TieneCupon='S'";
                                        DataTable dt = dtArtCupon.DefaultView.ToTable();
                                        if (dt.Rows.Count > 0)
                                        {
                                            if (dtDetallesArt.Rows[j].Cells["PrecioMadre"].Value == null || dtDetallesArt.Rows[j].Cells["PrecioMadre"].Value.ToString() == "" || dtDetallesArt.Rows[j].Cells["PrecioMadre"].Value.ToString() == "0")
                                            {
                                                dtDetallesArt.Rows[j].Cells["PrecioMadre"].Value =
                                                obtenerValorListaPromocion(dtDetallesArt.Rows[j].Cells["codarticulo"].Value.ToString(),
                                                dtDetallesArt.Rows[j].Cells["pvf"].Value.ToString(), dtDetallesArt.Rows[j].Cells["vu"].Value.ToString());
                                            }
                                            dtDetallesArt.Rows[j].Cells["tieneProm"].Value = "S";
                                        }
                                        else
                                            dtDetallesArt.Rows[j].Cells["tieneProm"].Value = "N";
                                    }
                                }
                                else
                                {

                                    if (dtDetallesArt.Rows[j].Cells["tieneProm"].Value.ToString() != "S")
                                        dtDetallesArt.Rows[j].Cells["tieneProm"].Value = "N";
                                }
                            }

                            // Restores the unfiltered coupons before the next row.
                            dtArtCupon = dtArtCuponCompleto.Copy();

                        }
                        else
                        {
                            // Without coupons, being a listed article is enough, whatever
                            // aplicaDsctos holds; other rows keep "S" or get "N".
                            dr = dtArticuloParticipante.Rows.Find(dtDetallesArt.Rows[j].Cells["codarticulo"].Value.ToString());
                            if (dr != null)
                            {
                                if (dtDetallesArt.Rows[j].Cells["PrecioMadre"].Value == null
                                    || dtDetallesArt.Rows[j].Cells["PrecioMadre"].Value.ToString() == ""
                                    || dtDetallesArt.Rows[j].Cells["PrecioMadre"].Value.ToString() == "0")
                                {
                                    dtDetallesArt.Rows[j].Cells["PrecioMadre"].Value =
                                    obtenerValorListaPromocion(dtDetallesArt.Rows[j].Cells["codarticulo"].Value.ToString(),
                                    dtDetallesArt.Rows[j].Cells["pvf"].Value.ToString(),
                                    dtDetallesArt.Rows[j].Cells["vu"].Value.ToString());//Para poner el precioMadre dependiendo de la lista
                                }
                                dtDetallesArt.Rows[j].Cells["tieneProm"].Value = "S";
                            }
                            else
                            {
                                if (dtDetallesArt.Rows[j].Cells["tieneProm"].Value.ToString() != "S")
                                    dtDetallesArt.Rows[j].Cells["tieneProm"].Value = "N";
                            }
                        }
                    }
                    break;
                case "C":
                    // Filtered once for all rows, unlike the "S" and "P" cases. When no coupon has
                    // tieneCupon 'S', no row is touched.
                    if (dtArtCupon.Rows.Count > 0)
                    {
                        dtArtCupon.DefaultView.RowFilter = "TIENECUPON='S'";
                        dtArtCupon = dtArtCupon.DefaultView.ToTable();
                        if (dtArtCupon.Rows.Count > 0)
                        {
                            for (j = 0; j < dtDetallesArt.Rows.Count; j++)
                            {
                                dtArtCupon.DefaultView.RowFilter = "CodigoPremio='" + dtDetallesArt.Rows[j].Cells["codarticulo"].Value.ToString() + "' and TieneCupon='S'";


                                DataTable dt = dtArtCupon.DefaultView.ToTable().Copy();
                                // A row qualifies when its class is listed and a tieneCupon 'S'
                                // coupon names its article; a listed class without a coupon match
                                // gets "N". aplicaDsctos is not checked in this case.
                                if (verificarArticuloClase(dtArticuloParticipante, dtDetallesArt.Rows[j].Cells["idClase"].Value.ToString()))
                                {
                                    if (dt.Rows.Count > 0)
                                    {
                                        if (dtDetallesArt.Rows[j].Cells["PrecioMadre"].Value == null || dtDetallesArt.Rows[j].Cells["PrecioMadre"].Value.ToString() == "" || dtDetallesArt.Rows[j].Cells["PrecioMadre"].Value.ToString() == "0")
                                        {
                                            dtDetallesArt.Rows[j].Cells["PrecioMadre"].Value =
                                            obtenerValorListaPromocion(dtDetallesArt.Rows[j].Cells["codarticulo"].Value.ToString(),
                                            dtDetallesArt.Rows[j].Cells["pvf"].Value.ToString(), dtDetallesArt.Rows[j].Cells["vu"].Value.ToString());
                                        }
                                        dtDetallesArt.Rows[j].Cells["tieneProm"].Value = "S";
                                    }
                                    else
                                        dtDetallesArt.Rows[j].Cells["tieneProm"].Value = "N";
                                }
                                else
                                {

                                    if (dtDetallesArt.Rows[j].Cells["tieneProm"].Value.ToString() != "S")
                                        dtDetallesArt.Rows[j].Cells["tieneProm"].Value = "N";

                                }


                            }
                        }
                    }
                    else
                    {
                        // No coupons: class membership alone marks the row.
                        for (j = 0; j < dtDetallesArt.Rows.Count; j++)
                        {
                            if (verificarArticuloClase(dtArticuloParticipante, dtDetallesArt.Rows[j].Cells["idClase"].Value.ToString()))
                            {
                                if (dtDetallesArt.Rows[j].Cells["PrecioMadre"].Value == null || dtDetallesArt.Rows[j].Cells["PrecioMadre"].Value.ToString() == "" || dtDetallesArt.Rows[j].Cells["PrecioMadre"].Value.ToString() == "0")
                                {
                                    dtDetallesArt.Rows[j].Cells["PrecioMadre"].Value =
                                    obtenerValorListaPromocion(dtDetallesArt.Rows[j].Cells["codarticulo"].Value.ToString(),
                                    dtDetallesArt.Rows[j].Cells["pvf"].Value.ToString(), dtDetallesArt.Rows[j].Cells["vu"].Value.ToString());
                                }
                                dtDetallesArt.Rows[j].Cells["tieneProm"].Value = "S";
                                    
                            }
                            else
                            {

                                if (dtDetallesArt.Rows[j].Cells["tieneProm"].Value.ToString() != "S")
                                    dtDetallesArt.Rows[j].Cells["tieneProm"].Value = "N";
                            }
                        }
                    }
                    break;
                case "L":

                    // Same structure as the class case, but membership needs both line and class
                    // to match the same participant row.
                    if (dtArtCupon.Rows.Count > 0)
                    {
                        dtArtCupon.DefaultView.RowFilter = "TIENECUPON='S'";
                        dtArtCupon = dtArtCupon.DefaultView.ToTable();

                        if (dtArtCupon.Rows.Count > 0)
                        {
                            for (j = 0; j < dtDetallesArt.Rows.Count; j++)
                            {
                                dtArtCupon.DefaultView.RowFilter = "CodigoPremio='" + dtDetallesArt.Rows[j].Cells["codarticulo"].Value.ToString() + "' and TieneCupon='S'";


                                DataTable dt = dtArtCupon.DefaultView.ToTable().Copy();
                                if (verificarArticuloLinea(dtArticuloParticipante, dtDetallesArt.Rows[j].Cells["idLinea"].Value.ToString(), dtDetallesArt.Rows[j].Cells["idClase"].Value.ToString()))
                                {
                                    if (dt.Rows.Count > 0)
                                    {
                                        if (dtDetallesArt.Rows[j].Cells["PrecioMadre"].Value == null || dtDetallesArt.Rows[j].Cells["PrecioMadre"].Value.ToString() == "" || dtDetallesArt.Rows[j].Cells["PrecioMadre"].Value.ToString() == "0")
                                        {
                                            dtDetallesArt.Rows[j].Cells["PrecioMadre"].Value =
                                            obtenerValorListaPromocion(dtDetallesArt.Rows[j].Cells["codarticulo"].Value.ToString(),
                                            dtDetallesArt.Rows[j].Cells["pvf"].Value.ToString(), dtDetallesArt.Rows[j].Cells["vu"].Value.ToString());
                                        }
                                        dtDetallesArt.Rows[j].Cells["tieneProm"].Value = "S";
                                    }
                                    else
                                        dtDetallesArt.Rows[j].Cells["tieneProm"].Value = "N";
                                }
                                else
                                {

                                    if (dtDetallesArt.Rows[j].Cells["tieneProm"].Value.ToString() != "S")
                                        dtDetallesArt.Rows[j].Cells["tieneProm"].Value = "N";

                                }
                            }
                        }
                    }
                    else
                    {
                        // Without coupons, a matching line and class is enough.
                        for (j = 0; j < dtDetallesArt.Rows.Count; j++)
                        {
                            if (verificarArticuloLinea(dtArticuloParticipante, dtDetallesArt.Rows[j].Cells["idLinea"].Value.ToString(), dtDetallesArt.Rows[j].Cells["idClase"].Value.ToString()))
                            {
                                if (dtDetallesArt.Rows[j].Cells["PrecioMadre"].Value == null || dtDetallesArt.Rows[j].Cells["PrecioMadre"].Value.ToString() == "" || dtDetallesArt.Rows[j].Cells["PrecioMadre"].Value.ToString() == "0")
                                {
                                    dtDetallesArt.Rows[j].Cells["PrecioMadre"].Value =
                                     obtenerValorListaPromocion(dtDetallesArt.Rows[j].Cells["codarticulo"].Value.ToString(),
                                     dtDetallesArt.Rows[j].Cells["pvf"].Value.ToString(), dtDetallesArt.Rows[j].Cells["vu"].Value.ToString());
                                }
                                dtDetallesArt.Rows[j].Cells["tieneProm"].Value = "S";
                            }
                            else
                            {

                                if (dtDetallesArt.Rows[j].Cells["tieneProm"].Value.ToString() != "S")
                                    dtDetallesArt.Rows[j].Cells["tieneProm"].Value = "N";
                            }
                        }
                    }
                    break;
                case "G":

                    // Same structure again, matching the row's cod_nivel against
                    // cod_nivel_segmento.
                    if (dtArtCupon.Rows.Count > 0)
                    {
                        dtArtCupon.DefaultView.RowFilter = "TIENECUPON='S'";
                        dtArtCupon = dtArtCupon.DefaultView.ToTable();
                        if (dtArtCupon.Rows.Count > 0)
                        {
                            for (j = 0; j < dtDetallesArt.Rows.Count; j++)
                            {
                                dtArtCupon.DefaultView.RowFilter = "CodigoPremio='" + dtDetallesArt.Rows[j].Cells["codarticulo"].Value.ToString() + "' and TieneCupon='S'";
                                DataTable dt = dtArtCupon.DefaultView.ToTable().Copy();
                                if (verificarArticuloSegmento(dtArticuloParticipante, dtDetallesArt.Rows[j].Cells["cod_nivel"].Value.ToString()))
                                {
                                    if (dt.Rows.Count > 0)
                                    {
                                        if (dtDetallesArt.Rows[j].Cells["PrecioMadre"].Value == null || dtDetallesArt.Rows[j].Cells["PrecioMadre"].Value.ToString() == "" || dtDetallesArt.Rows[j].Cells["PrecioMadre"].Value.ToString() == "0")
                                        {
                                            dtDetallesArt.Rows[j].Cells["PrecioMadre"].Value =
                                            obtenerValorListaPromocion(dtDetallesArt.Rows[j].Cells["codarticulo"].Value.ToString(),
                                            dtDetallesArt.Rows[j].Cells["pvf"].Value.ToString(), dtDetallesArt.Rows[j].Cells["vu"].Value.ToString());
                                        }
                                        dtDetallesArt.Rows[j].Cells["tieneProm"].Value = "S";
                                    }
                                    else
                                        dtDetallesArt.Rows[j].Cells["tieneProm"].Value = "N";
                                }
                                else
                                {

                                    if (dtDetallesArt.Rows[j].Cells["tieneProm"].Value.ToString() != "S")
                                        dtDetallesArt.Rows[j].Cells["tieneProm"].Value = "N";
                                }
                            }
                        }
                    }
                    else
                    {
                        // Without coupons, segment membership alone marks the row.
                        for (j = 0; j < dtDetallesArt.Rows.Count; j++)
                        {
                            if (verificarArticuloSegmento(dtArticuloParticipante, dtDetallesArt.Rows[j].Cells["cod_nivel"].Value.ToString()))
                            {
                                if (dtDetallesArt.Rows[j].Cells["PrecioMadre"].Value == null || dtDetallesArt.Rows[j].Cells["PrecioMadre"].Value.ToString() == "" || dtDetallesArt.Rows[j].Cells["PrecioMadre"].Value.ToString() == "0")
                                {
                                    dtDetallesArt.Rows[j].Cells["PrecioMadre"].Value =
                                    obtenerValorListaPromocion(dtDetallesArt.Rows[j].Cells["codarticulo"].Value.ToString(),
                                    dtDetallesArt.Rows[j].Cells["pvf"].Value.ToString(), dtDetallesArt.Rows[j].Cells["vu"].Value.ToString());
                                }
                                dtDetallesArt.Rows[j].Cells["tieneProm"].Value = "S";
                            }
                            else
                            {

                                if (dtDetallesArt.Rows[j].Cells["tieneProm"].Value.ToString() != "S")
                                    dtDetallesArt.Rows[j].Cells["tieneProm"].Value = "N";
                            }
                        }
                    }
                    break;
                // Types such as "N" are not handled, so tieneProm stays as the grid had it.
                default:
                    break;
            }
        }
        
        /// <summary>
        /// Obtiene el precio madre cuando no se tiene precio madre
        /// </summary>
        /// <param name="codigoArticulo">Código del artículo</param>
        /// <param name="precioPrincipal">Precio principal si la lista es PRI</param>
        /// <param name="PVPPromociones">PVP para la promoción si es desde cantidad</param>
        /// <returns></returns>
        private string obtenerValorListaPromocion(string codigoArticulo, string precioPrincipal, string PVPPromociones)
        {
            // A new proxy is built on each call from logicaNegocios and Conexion; with "PRI" or
            // "PVP" it is created but not queried.
            facturaPV = new LogicaNegociosPV.Proxy.FacturacionPV(logicaNegocios, Conexion);
            DataTable dtPrecios;
            // Only named price lists hit the database. The article code goes in as a quoted
            // literal with each single quote doubled, and a null code becomes an empty literal.
            if (listaPrecioPromociones != "PRI" && listaPrecioPromociones!="PVP")
                dtPrecios = facturaPV.EjecutarConsulta("exec PA_PV_ObtenerPreciosArticulos '" + (codigoArticulo ?? "").Replace("'", "''") + "'");
            else
                dtPrecios =new DataTable();
            
            // Default return when no case sets another value.
            string retorno = "0";
            switch (listaPrecioPromociones)
            {
                // "N" yields "0", which AgregarTienePromocion treats as no price, so the next call
                // tries again.
                case "N":
                    return "0";
                // Principal list: the row's pvf text, as passed in.
                case "PRI":
                    retorno = precioPrincipal;
                    break;
                // PVP list: the row's vu text.
                case "PVP":
                    retorno = PVPPromociones;
                    break;
                default:
                    try
                    {
                        // The list name is used as a column name in the first result row. A
                        // missing row or column falls back to the principal price.
                        retorno = dtPrecios.Rows[0][listaPrecioPromociones].ToString();
                    }
                    catch { return precioPrincipal; }

                    break;
            }

            return retorno;
        }

        
        /// <summary>
        /// Metodo que verifica si el artículo tiene promociones de línea con determinada o no o con la clase
        /// </summary>
        /// <param name="dtArticulosLinea">Tabla de los artículos en línea</param>
        /// <param name="Linea">Linea del artículo</param>
        /// <param name="Clase">Clase de artículo</param>
        /// <returns>si es falso no tiene promoción, devuelve true si la tiene</returns>
        private bool verificarArticuloLinea(DataTable dtArticulosLinea, string Linea, string Clase)
        {
            int i = 0;
            // Linear scan comparing Clase and Linea as text. It returns true at the first row
            // matching both and false for an empty table; "01" and "1" do not match.
            for (i = 0; i < dtArticulosLinea.Rows.Count; i++)
            {
                string tipoClase = dtArticulosLinea.Rows[i]["Clase"].ToString();
                string tipoLinea = dtArticulosLinea.Rows[i]["Linea"].ToString();
                if (tipoClase == Clase && tipoLinea == Linea)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Método que verifica si el artículo tiene promociones de clase
        /// </summary>
        /// <param name="dtArticulosClase">Tabla con los artículos clase</param>
        /// <param name="idClase">Clase del artículo</param>
        /// <returns>Devuelve true si tiene clase, false si no tiene clase</returns>
        private bool verificarArticuloClase(DataTable dtArticulosClase, string idClase)
        {
            int i = 0;
            // Linear scan on the Clase text that stops at the first match; an empty table gives
            // false.
            for (i = 0; i < dtArticulosClase.Rows.Count; i++)
            {
                if (dtArticulosClase.Rows[i]["Clase"].ToString() == idClase)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Método que verifica si el artículo pertenece a el segmento dependiendo del nivel del artículo
        /// </summary>
        /// <param name="dtArticulosSegmentos">Los artículos que pertenececn a los segmentos</param>
        /// <param name="nivel">Nivel perteneciente del artículo</param>
        /// <returns>false si no tiene un segmento y true pertenece a un segmento</returns>
        private bool verificarArticuloSegmento(DataTable dtArticulosSegmentos, string nivel)
        {
            int i = 0;
            // Linear scan on the cod_nivel_segmento text; an empty table gives false.
            for (i = 0; i < dtArticulosSegmentos.Rows.Count; i++)
            {
                if (dtArticulosSegmentos.Rows[i]["cod_nivel_segmento"].ToString() == nivel)
                    return true;
            }
            return false;
        }

        /*Método que distribuye los descuentos*/
        public void distDescuentos(ref DataGridView dtDetallesArt, DataTable dtArticulosCambio, decimal porcentaje, bool esProm, DataTable dtArticulosDesc, decimal Iva, string idprom)
        {
            // Marks tieneProm from membership in dtArticulosDesc before any discount is applied.
            AgregarTieneProm(dtDetallesArt, dtArticulosDesc);
            decimal vDescuento = 0;
            decimal precio = 0;
            decimal descuento;
            DataRow dr;

            // Keyed on codigo so Rows.Find can test whether a row's article was changed; codigo
            // must be unique.
            dtArticulosCambio.PrimaryKey = new DataColumn[] { dtArticulosCambio.Columns["codigo"] };

            for (int j = 0; j < dtDetallesArt.Rows.Count; j++)
            {
                // Only rows with aplicaDsctos "N" are discounted here. Unlike in the promotion
                // methods, rows with "S" are treated like ineligible rows.
                if (dtDetallesArt.Rows[j].Cells["aplicaDsctos"].Value.ToString().Equals("N"))
                {
                    descuento = 0;
                    vDescuento = 0;
                    if (esProm)
                    {
                        // A marked row is discounted only if its article is in dtArticulosCambio;
                        // a marked row outside it is left unchanged. An unmarked row is reset to
                        // vt with vdescProm 0.
                        if (dtDetallesArt.Rows[j].Cells["tieneProm"].Value.Equals("S"))
                        {
                            dr = dtArticulosCambio.Rows.Find(dtDetallesArt.Rows[j].Cells["codarticulo"].Value.ToString());
                            if (dr != null)
                            {
                                if (dtDetallesArt.Rows[j].Cells["vDescuento"].Value != null)
                                {
                                    // vdescProm and descAcumulado are overwritten with this
                                    // discount, not added to. Example: vDescuento 80 and
                                    // porcentaje 10 give a discount of 8 and a new vDescuento of
                                    // 72.
                                    vDescuento = decimal.Parse(dtDetallesArt.Rows[j].Cells["vDescuento"].Value.ToString()) * (porcentaje / 100);
                                    dtDetallesArt.Rows[j].Cells["vDescuento"].Value = decimal.Parse(dtDetallesArt.Rows[j].Cells["vDescuento"].Value.ToString()) - vDescuento;
                                    dtDetallesArt.Rows[j].Cells["vdescProm"].Value = vDescuento.ToString();
                                    dtDetallesArt.Rows[j].Cells["descAcumulado"].Value = vDescuento;
                                    if (!idprom.Equals(""))
                                    {
                                        if (dtDetallesArt.Rows[j].Cells["idProm"].Value == null)
                                            dtDetallesArt.Rows[j].Cells["idProm"].Value = "";
                                        if (!dtDetallesArt.Rows[j].Cells["idProm"].Value.ToString().Contains(idprom))
                                            dtDetallesArt.Rows[j].Cells["idProm"].Value = dtDetallesArt.Rows[j].Cells["idProm"].Value + "," + idprom;
                                    }
                                }
                                else
                                {
                                    // Empty vDescuento: the base is vt.
                                    vDescuento = decimal.Parse(dtDetallesArt.Rows[j].Cells["vt"].Value.ToString()) * (porcentaje / 100);
                                    dtDetallesArt.Rows[j].Cells["vDescuento"].Value = decimal.Parse(dtDetallesArt.Rows[j].Cells["vt"].Value.ToString()) - vDescuento;
                                    dtDetallesArt.Rows[j].Cells["vdescProm"].Value = vDescuento.ToString();
                                    dtDetallesArt.Rows[j].Cells["descAcumulado"].Value = vDescuento;
                                    if (!idprom.Equals(""))
                                    {
                                        if (dtDetallesArt.Rows[j].Cells["idProm"].Value == null)
                                            dtDetallesArt.Rows[j].Cells["idProm"].Value = "";
                                        if (!dtDetallesArt.Rows[j].Cells["idProm"].Value.ToString().Contains(idprom))
                                            dtDetallesArt.Rows[j].Cells["idProm"].Value = dtDetallesArt.Rows[j].Cells["idProm"].Value + "," + idprom;
                                    }
                                }
                            }
                        }
                        else
                        {
                            dtDetallesArt.Rows[j].Cells["vDescuento"].Value = decimal.Parse(dtDetallesArt.Rows[j].Cells["vt"].Value.ToString());
                            dtDetallesArt.Rows[j].Cells["vdescProm"].Value = 0;
                        }
                    }
                    else
                    {
                        // Without esProm, every eligible row is discounted, whether marked or not.
                        // Example: vt 100 at 5 percent takes 5 off, leaving vDescuento 95; a
                        // second call takes 4.75 from 95, leaving 90.25.
                        if (dtDetallesArt.Rows[j].Cells["vDescuento"].Value != null)
                        {
                            vDescuento = decimal.Parse(dtDetallesArt.Rows[j].Cells["vDescuento"].Value.ToString()) * (porcentaje / 100);
                            dtDetallesArt.Rows[j].Cells["vDescuento"].Value = decimal.Parse(dtDetallesArt.Rows[j].Cells["vDescuento"].Value.ToString()) - vDescuento;
                            dtDetallesArt.Rows[j].Cells["descAcumulado"].Value = vDescuento;
                            // Proforma keeps a running vdescCab, which reads 9.75 after the two
                            // calls above; otherwise it shows only the last discount, 4.75.
                            // totalDescCabecera is recounted at the end either way.
                            if (EsProforma)
                            {
                                if (dtDetallesArt.Rows[j].Cells["vdescCab"].Value == null)
                                    dtDetallesArt.Rows[j].Cells["vdescCab"].Value = vDescuento.ToString();
                                else
                                {
                                    precio = vDescuento + decimal.Parse(dtDetallesArt.Rows[j].Cells["vdescCab"].Value.ToString());
                                    dtDetallesArt.Rows[j].Cells["vdescCab"].Value = precio.ToString();
                                }
                                totalDescCabecera += vDescuento;
                            }
                            else
                                dtDetallesArt.Rows[j].Cells["vdescCab"].Value = vDescuento.ToString();
                        }
                        else
                        {
                            // Empty vDescuento: both the discount and the new value come from vt.
                            vDescuento = decimal.Parse(dtDetallesArt.Rows[j].Cells["vt"].Value.ToString()) * (porcentaje / 100);
                            dtDetallesArt.Rows[j].Cells["vDescuento"].Value = decimal.Parse(dtDetallesArt.Rows[j].Cells["vt"].Value.ToString()) - vDescuento;
                            dtDetallesArt.Rows[j].Cells["descAcumulado"].Value = vDescuento;
                            if (EsProforma)
                            {
                                if (dtDetallesArt.Rows[j].Cells["vdescCab"].Value == null)
                                    dtDetallesArt.Rows[j].Cells["vdescCab"].Value = vDescuento.ToString();
                                else
                                {
                                    precio = vDescuento + decimal.Parse(dtDetallesArt.Rows[j].Cells["vdescCab"].Value.ToString());
                                    dtDetallesArt.Rows[j].Cells["vdescCab"].Value = precio.ToString();
                                }
                                totalDescCabecera += vDescuento;
                            }
                            else
                                dtDetallesArt.Rows[j].Cells["vdescCab"].Value = vDescuento.ToString();
                        }
                    }
                }
                else
                {
                    // Ineligible rows. In a promotion, unmarked rows go back to vt with vdescCab
                    // 0, and other rows get the percentage on vt as vdescCab. Without a promotion
                    // the value is kept, or set to vt when empty, and vdescCab and descAcumulado
                    // become 0.
                    if (esProm)
                    {
                        decimal descuentoCabecera = 0;
                        if (dtDetallesArt.Rows[j].Cells["tieneProm"].Value.ToString().Equals("N"))
                        {
                            dtDetallesArt.Rows[j].Cells["vDescuento"].Value = decimal.Parse(dtDetallesArt.Rows[j].Cells["vt"].Value.ToString());
                            dtDetallesArt.Rows[j].Cells["vdescCab"].Value = descuentoCabecera.ToString();
                        }
                        else
                        {
                            vDescuento = decimal.Parse(dtDetallesArt.Rows[j].Cells["vt"].Value.ToString()) * (porcentaje / 100);
                            dtDetallesArt.Rows[j].Cells["vDescuento"].Value = decimal.Parse(dtDetallesArt.Rows[j].Cells["vt"].Value.ToString()) - vDescuento;
                            dtDetallesArt.Rows[j].Cells["vdescCab"].Value = vDescuento.ToString();
                        }
                    }
                    else
                    {
                        if (dtDetallesArt.Rows[j].Cells["vDescuento"].Value != null)
                        {
                            descuento = decimal.Parse(dtDetallesArt.Rows[j].Cells["vDescuento"].Value.ToString());
                            vDescuento = 0;
                            dtDetallesArt.Rows[j].Cells["vDescuento"].Value = decimal.Parse(dtDetallesArt.Rows[j].Cells["vDescuento"].Value.ToString()) - vDescuento;
                            dtDetallesArt.Rows[j].Cells["vdescCab"].Value = vDescuento.ToString();
                            dtDetallesArt.Rows[j].Cells["descAcumulado"].Value = vDescuento;
                        }
                        else
                        {
                            descuento = decimal.Parse(dtDetallesArt.Rows[j].Cells["vt"].Value.ToString());
                            vDescuento = 0;
                            dtDetallesArt.Rows[j].Cells["vDescuento"].Value = decimal.Parse(dtDetallesArt.Rows[j].Cells["vt"].Value.ToString()) - vDescuento;
                            dtDetallesArt.Rows[j].Cells["vdescCab"].Value = vDescuento.ToString();
                            dtDetallesArt.Rows[j].Cells["descAcumulado"].Value = vDescuento;
                        }
                    }
                }
            }
            // Recounts the totals from the updated cells.
            cargarValoresReales(dtDetallesArt, esProm, Iva);
        }

        /// <summary>
        /// Método que asigna al dgv de los detalles si tiene o no promocion.
        /// </summary>
        /// <param name="dtDetallesArt">El dgv de los detalles del artículo</param>
        /// <param name="dtArticulosDesc">La tabla de los artículos con descuento</param>
        private void AgregarTieneProm(DataGridView dtDetallesArt, DataTable dtArticulosDesc)
        {

            // Keys dtArticulosDesc by codigo for Rows.Find; the key is set even when the table is
            // empty.
            dtArticulosDesc.PrimaryKey = new DataColumn[] { dtArticulosDesc.Columns["codigo"] };
            int j;

            for (j = 0; j < dtDetallesArt.Rows.Count; j++)
            {
                // With a non-empty table, a row is "S" exactly when its article is listed. With an
                // empty table, an existing "S" stays and anything else becomes "N".
                if (dtArticulosDesc.Rows.Count > 0)
                {
                    DataRow existe = dtArticulosDesc.Rows.Find(dtDetallesArt.Rows[j].Cells["codarticulo"].Value.ToString());
                    if (existe != null)
                        dtDetallesArt.Rows[j].Cells["tieneProm"].Value = "S";
                    else
                        dtDetallesArt.Rows[j].Cells["tieneProm"].Value = "N";
                }
                else
                {
                    // Equals compares the cell object, so only the string "S" counts.
                    if (!"S".Equals(dtDetallesArt.Rows[j].Cells["tieneProm"].Value))
                        dtDetallesArt.Rows[j].Cells["tieneProm"].Value = "N";
                }
            }
        }



        /// <summary>
        /// Recomputes every total from the grid cells: vdescProm into totalDescprom, vdescCab into
        /// totalDescCabecera, and vDescuento into the iva or non-iva subtotal according to the iva
        /// cell, then ValorTotal. Null cells count as 0.
        /// </summary>
        private void cargarValoresReales(DataGridView dtDetallesArt, bool esProm, decimal IVA)
        {

            // All four sums start from zero, so totals accumulated during the caller's loop are
            // replaced.
            totalDescprom = 0;
            totalDescCabecera = 0;
            subtotalNoIva = 0;
            subtotalIva = 0;

            int j;

            for (j = 0; j < dtDetallesArt.Rows.Count; j++)
            {
                // Whichever branch runs, the row's vdescProm is added, so every row contributes.
                if (dtDetallesArt.Rows[j].Cells["tieneProm"].Value.ToString().Equals("S"))
                    totalDescprom += Convert.ToDecimal(dtDetallesArt.Rows[j].Cells["vdescProm"].Value == null ? "0" : dtDetallesArt.Rows[j].Cells["vdescProm"].Value.ToString());
                else
                    totalDescprom += Convert.ToDecimal(dtDetallesArt.Rows[j].Cells["vdescProm"].Value == null ? "0" : dtDetallesArt.Rows[j].Cells["vdescProm"].Value.ToString());
                totalDescCabecera += Convert.ToDecimal(dtDetallesArt.Rows[j].Cells["vdescCab"].Value == null ? "0" : dtDetallesArt.Rows[j].Cells["vdescCab"].Value.ToString());


                // Only rows whose iva cell is exactly "S" go into the taxed subtotal.
                if (dtDetallesArt.Rows[j].Cells["iva"].Value.ToString().Equals("S"))
                    subtotalIva += Convert.ToDecimal(dtDetallesArt.Rows[j].Cells["vDescuento"].Value == null ? "0" : dtDetallesArt.Rows[j].Cells["vDescuento"].Value.ToString());
                else
                    subtotalNoIva += Convert.ToDecimal(dtDetallesArt.Rows[j].Cells["vDescuento"].Value == null ? "0" : dtDetallesArt.Rows[j].Cells["vDescuento"].Value.ToString());
                
                
            }
            // Tax applies to subtotalIva only. Example: subtotalIva 100, subtotalNoIva 50 and IVA
            // 12 give 162. The sum is rounded to four decimals and then to two, both away from
            // zero, so 1.00495 becomes 1.0050 and then 1.01, where a single rounding to two
            // decimals would give 1.00.
            decimal wValorIva = Math.Round(((subtotalIva) + (subtotalNoIva) + (subtotalIva * (IVA / 100))), 4, MidpointRounding.AwayFromZero);
            ValorTotal = Math.Round(wValorIva,2,MidpointRounding.AwayFromZero);
        }

        


        /// <summary>
        /// Método que resetea los valores  y le vuelve a los valores pvf y a los iniciales.
        /// </summary>
        /// <param name="dtDetallesArt">dgv de los detalles del artículo</param>
        /// <param name="IVA">El iva a tomar en cuenta</param>
        public void regresarTotales(ref DataGridView dtDetallesArt, decimal IVA)
        {
            // Totals of the undiscounted lines, split by the iva cell.
            decimal subNoIva = 0;
            decimal subIva = 0;
            for (int j = 0; j < dtDetallesArt.Rows.Count; j++)
            {
                if (dtDetallesArt.Rows[j].Cells["iva"].Value.ToString().Equals("S"))
                    subIva += Convert.ToDecimal(dtDetallesArt.Rows[j].Cells["vt"].Value.ToString());
                else
                    subNoIva += Convert.ToDecimal(dtDetallesArt.Rows[j].Cells["vt"].Value.ToString());
                // Clears every discount field so the next distribution starts from scratch;
                // vDescuento returns to vt, stored as text.
                dtDetallesArt.Rows[j].Cells["vdescProm"].Value = null;
                dtDetallesArt.Rows[j].Cells["vdescCab"].Value = null;
                dtDetallesArt.Rows[j].Cells["vDescuento"].Value = dtDetallesArt.Rows[j].Cells["vt"].Value.ToString();
                // An empty tieneProm becomes "N" in AgregarTienePromocion unless the row qualifies
                // again.
                dtDetallesArt.Rows[j].Cells["tieneProm"].Value = "";
                dtDetallesArt.Rows[j].Cells["descAcumulado"].Value = 0;
                // "0" counts as no price, so the next promotion run refills PrecioMadre from its
                // price list.
                dtDetallesArt.Rows[j].Cells["PrecioMadre"].Value = "0";
            }
            // Total from vt, without rounding; the subtotal and discount fields are not updated
            // here.
            ValorTotal = subIva + subNoIva + (subIva * (IVA / 100));
        }

        /// <summary>
        /// Metodo que vuelve a setear el total de cadena seal result al
        /// total anterior
        /// </summary>
        /// <param name="dtDetallesArt"></param>
        /// <param name="IVA"></param>
        public void regresarValorCadena(ref DataGridView dtDetallesArt, decimal IVA)
        {
            int cant = 0;
            int frac = 0;
            int vpos = 0;

            decimal precio = 0;
            for (int j = 0; j < dtDetallesArt.Rows.Count; j++)
            {
                // Units: cantidad * valor_pos + fraccion.
                vpos = int.Parse(dtDetallesArt.Rows[j].Cells["valor_pos"].Value.ToString());
                cant = int.Parse(dtDetallesArt.Rows[j].Cells["cantidad"].Value.ToString());
                frac = int.Parse(dtDetallesArt.Rows[j].Cells["fraccion"].Value.ToString());
                cant = cant * vpos;
                frac = frac + cant;

                // Restores vt to pvfAux times units, rounded to four decimals with Math.Round's
                // default banker's rounding, and restores pvf to pvfAux. Example: pvfAux 2.5 with
                // 12 units gives 30. vDescuento and the totals are left as they were.
                precio = decimal.Parse(dtDetallesArt.Rows[j].Cells["pvfAux"].Value.ToString());
                precio = precio * frac;
                precio = Math.Round(precio, 4);

                dtDetallesArt.Rows[j].Cells["vt"].Value = precio.ToString();
                dtDetallesArt.Rows[j].Cells["pvf"].Value = dtDetallesArt.Rows[j].Cells["pvfAux"].Value.ToString();


            }
        }


        /// <summary>
        /// Metodo que vuelve a distribuir los descuentos según el valor de los nuevos descuentos ingresados por el usuario
        /// </summary>
        /// <param name="dtDetallesArt">dgv de los detalles del artículo</param>
        /// <param name="dtArticulosCambio">tabla con los artículos modificados</param>
        /// <param name="porcentaje">procentaje de descuento</param>
        /// <param name="IVA1">Iva de la compra</param>
        public void distValDesc(ref DataGridView dtDetallesArt, DataTable dtArticulosCambio, decimal porcentaje, decimal IVA1)
        {
            // Sum of vt over all rows, used as the denominator of each row's share. Every vt cell
            // must hold numeric text.
            decimal total = 0;
            int i = 0;
            for (i = 0; i < dtDetallesArt.Rows.Count; i++)
            {
                total += decimal.Parse(dtDetallesArt.Rows[i].Cells["vt"].Value.ToString());
            }
            int k = 0;
            // For every pair of a grid row and a dtArticulosCambio row with the same code,
            // compared as exact text, the grid row takes porcentaje * vt / total. Spreading
            // porcentaje 10 over rows with vt 60 and 40 gives 6 and 4. A code listed twice is
            // charged twice.
            for (k = 0; k < dtDetallesArt.Rows.Count; k++)
            {
                for (int t = 0; t < dtArticulosCambio.Rows.Count; t++)
                {
                    if (dtDetallesArt.Rows[k].Cells["codarticulo"].Value.ToString().Equals(dtArticulosCambio.Rows[t]["codigo"].ToString()))
                    {
                        // Errors such as a zero total (division by zero) or an unparsable cell are
                        // swallowed, which stops that row's update at the failing step.
                        try
                        {
                            decimal wDescuento = 0;

                            wDescuento = decimal.Parse(dtDetallesArt.Rows[k].Cells["vt"].Value.ToString()) * porcentaje / total;
                            // vDescuento drops by the share; an empty cell counts as 0, so it
                            // becomes negative.
                            dtDetallesArt.Rows[k].Cells["vDescuento"].Value =
                            decimal.Parse(dtDetallesArt.Rows[k].Cells["vDescuento"].Value == null ? "0" : dtDetallesArt.Rows[k].Cells["vDescuento"].Value.ToString()) - wDescuento;


                            // The share is added onto any existing vdescCab.
                            dtDetallesArt.Rows[k].Cells["vdescCab"].Value =
                            decimal.Parse(dtDetallesArt.Rows[k].Cells["vdescCab"].Value == null ? "0" : dtDetallesArt.Rows[k].Cells["vdescCab"].Value.ToString()) + wDescuento;
                        }
                        catch { }
                    }
                }
            }

            // Recount after the spread. Unlike cargarValoresReales, only rows marked "S" add their
            // vdescProm, and ValorTotal is not rounded.
            totalDescCabecera = 0;
            totalDescprom = 0;
            subtotalNoIva = 0;
            subtotalIva = 0;


            for (k = 0; k < dtDetallesArt.Rows.Count; k++)
            {
                if (dtDetallesArt.Rows[k].Cells["tieneProm"].Value.ToString().Equals("S"))
                {

                    totalDescprom += Convert.ToDecimal(dtDetallesArt.Rows[k].Cells["vdescProm"].Value == null ? "0" : dtDetallesArt.Rows[k].Cells["vdescProm"].Value.ToString());
                }
                totalDescCabecera += Convert.ToDecimal(dtDetallesArt.Rows[k].Cells["vdescCab"].Value == null ? "0" : dtDetallesArt.Rows[k].Cells["vdescCab"].Value.ToString());

                if (dtDetallesArt.Rows[k].Cells["iva"].Value.ToString().Equals("S"))
                    subtotalIva += Convert.ToDecimal(dtDetallesArt.Rows[k].Cells["vDescuento"].Value == null ? "0" : dtDetallesArt.Rows[k].Cells["vDescuento"].Value.ToString());
                else
                    subtotalNoIva += Convert.ToDecimal(dtDetallesArt.Rows[k].Cells["vDescuento"].Value == null ? "0" : dtDetallesArt.Rows[k].Cells["vDescuento"].Value.ToString());
            }

            // Tax applies to the iva subtotal only: subtotals of 100 and 50 with 12 percent give
            // 162.
            ValorTotal = subtotalIva + subtotalNoIva + (subtotalIva * (IVA1 / 100));
        }
    }
}
