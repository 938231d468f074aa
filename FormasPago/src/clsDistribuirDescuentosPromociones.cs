/*
 * Spreads a promotion's discount over an invoice grid according to the promotion's global policy,
 * which is read through clsPromociones. Policy "" or "U" reads pro_es_promocional from the first
 * table of dsTablasPromociones, sets es_PromocionalPVP, passes it to a new
 * Clases.clsDistrDescuentos, and copies back its article and promotional-document tables. Policies
 * "V" and "2" go through Distribuir, which stores the discounted articles and puts the promotional
 * total in tDescProm. Each distribution object is built from the connection strings, client id and
 * quota table held here, so those members must be set before distDescuentosPromociones runs.
 */
using System.Linq;
using System.Data;
using System.Windows.Forms;

namespace FormasPago
{
    partial class clsDistribuirDescuentosPromociones
    {
        /// <summary>
        /// Privadas
        /// </summary>
        #region PRIVADAS
        DataSet dsTablasPromociones_AUX = new DataSet();
        /// <summary>
        /// LogicaNegocios and Conexion are handed to every clsPromociones and clsDistrDescuentos
        /// built by the properties below.
        /// </summary>
        public string LogicaNegocios;
        public string Conexion;

        /// <summary>
        /// Only Tables[0] of this DataSet is used in this class; it is sorted by idpromociones and
        /// searched by promotion id.
        /// </summary>
        public DataSet dsTablasPromociones { get => dsTablasPromociones_AUX; set => dsTablasPromociones_AUX = value; }
        #endregion
        public decimal ValorTotal;
        public decimal SubtotalIva;
        public decimal SubtotalNoIva;
        public decimal Descuento;
        public decimal DescuentoIVA;
        public decimal DescuentoNoIVA;
        public decimal Cantidad;
        public decimal totalIva;
        public decimal tDescProm;
        public decimal tDescLab;
        public decimal totalNoIva;
        public bool gema;
        public string EsPromocion = "";
        public string Promocion = "";
        public string tipoPromocion;
        string OrigenMedico;
        /// <summary>
        /// Replaced by the distribution's table on each run under policy "", "U", "V" or "2", so
        /// earlier contents are not kept.
        /// </summary>
        public DataTable dtArticulosDescuentos = new DataTable();
        public DataTable tbMaximoDescuento = new DataTable();
        /// <summary>
        /// Filled only under policy "" or "U"; the other policies leave the previous table in
        /// place.
        /// </summary>
        public DataTable dtPV_PromocionesDescuentoPromocional = new DataTable();

        /// <summary>
        /// Set only under policy "" or "U": true when pro_es_promocional is "S", false for any
        /// other value.
        /// </summary>
        public bool es_PromocionalPVP = false;
        public string cedulaCliente = "";
        public DataTable dtResultadoCupoPromociones = new DataTable();
        public DataTable _dtPromocionesLaboratorio = new DataTable();
        /// <summary>
        /// Under policy "2", true picks factorAmortizarPVP_PVF and false picks
        /// factorAmortizarPVF_PVP; both start at 1.
        /// </summary>
        public bool amortizacionPVP_PVF;
        public decimal factorAmortizarPVP_PVF = 1;
        public decimal factorAmortizarPVF_PVP = 1;

        // The promotion lookups are 016's clsPromociones; the distribution over the invoice grid is Clases.clsDistrDescuentos.
        clsPromociones consultaPromociones { get { return new clsPromociones(LogicaNegocios, Conexion); } }
        /// <summary>
        /// A new object is built on each read, so results must be read from the same instance that
        /// ran the distribution; that is why both callers keep it in a local.
        /// </summary>
        Clases.clsDistrDescuentos nuevaDistribucion
        {
            get
            {
                return new Clases.clsDistrDescuentos { LogicaNegocios = LogicaNegocios, Conexion = Conexion, dsTablasPromociones = dsTablasPromociones,
                    cedulaCliente = cedulaCliente, dtResultadoCupoPromociones = dtResultadoCupoPromociones };
            }
        }

        /// <summary>
        /// The grid is passed by reference and its lines are changed by the distribution; a policy
        /// other than "", "U", "V" or "2" leaves the grid and all members as they were.
        /// </summary>
        public void distDescuentosPromociones(ref DataGridView dgDetalle, decimal Desc1, bool LePonenPromo, string idpromocion, string tipoArticuloParticipante,
            DataTable articulosParticipantes, decimal valorExtra, DataTable dtcupon, decimal ivaPorcentaje, bool todosArticulos=false)
        {
            // Starts at 1 and is replaced only in policy "2"; the distribution (Clases.clsDistrDescuentos) takes no factor.
            decimal factor = 1;
            // Rows[0] is read with no check, so the lookup must return at least one row for
            // idpromocion.
            DataTable dtGlobalPolitica = consultaPromociones.ObtenerPROMOCIONESPOLITICAGLOBAL(idpromocion);

            tipoPromocion = dtGlobalPolitica.Rows[0]["Politica_Global"].ToString();
            switch (tipoPromocion)
            {
                case "":
                case "U":
                    dsTablasPromociones.Tables[0].DefaultView.Sort = "idpromociones";
                    // The promotion id is quoted in the filter, and at least one matching row must
                    // exist, because filasPromocion[0] is read with no check.
                    DataRow[] filasPromocion = dsTablasPromociones.Tables[0].Select("idPromociones='" + idpromocion + "'");

                    // For example, a value of "S" sets the flag true, while "N" or an empty value
                    // sets it false.
                    if (filasPromocion[0]["pro_es_promocional"].ToString() == "S")
                    {
                        es_PromocionalPVP = true;
                    }
                    else
                    {
                        es_PromocionalPVP = false;
                    }


                    DataTable TablaArticulos;
                    // The distribution leaves the discounted articles and the promotional-document
                    // table in its own members, which are read back here.
                    Clases.clsDistrDescuentos distribucion_Descuentos = nuevaDistribucion;
                    distribucion_Descuentos.distDescuentosPromociones(ref dgDetalle, Desc1, LePonenPromo, idpromocion, tipoArticuloParticipante, articulosParticipantes, valorExtra, dtcupon, ivaPorcentaje, es_PromocionalPVP);
                    TablaArticulos = distribucion_Descuentos.dtArticulosDescuentos;
                    dtPV_PromocionesDescuentoPromocional = distribucion_Descuentos.dtPV_PromocionesDescuentoPromocional;
                    dtArticulosDescuentos = TablaArticulos;
                    break;
                // Unlike policy "U", "V" does not pass es_PromocionalPVP, and it keeps the
                // returned total in tDescProm.
                case "V":
                    dsTablasPromociones.Tables[0].DefaultView.Sort = "idpromociones";

                    // Distribuir also overwrites dtArticulosDescuentos with the distribution's
                    // article table.
                    tDescProm = Distribuir(ref dgDetalle, Desc1, LePonenPromo, idpromocion, tipoArticuloParticipante, articulosParticipantes, valorExtra, dtcupon, ivaPorcentaje);
                    break;
                case "2":
                    dsTablasPromociones.Tables[0].DefaultView.Sort = "idpromociones";
                    // Policy "2" chooses its amortization factor from the amortizacionPVP_PVF flag.
                    factor = (amortizacionPVP_PVF ? factorAmortizarPVP_PVF : factorAmortizarPVF_PVP);
                    tDescProm = Distribuir(ref dgDetalle, Desc1, LePonenPromo, idpromocion, tipoArticuloParticipante, articulosParticipantes, valorExtra, dtcupon, ivaPorcentaje);
                    break;
            }
        }

        // The distribution of a promotion's discount over the grid's lines; its promotional total.
        decimal Distribuir(ref DataGridView dgDetalle, decimal Desc1, bool LePonenPromo, string idpromocion, string tipoArticuloParticipante,
            DataTable articulosParticipantes, decimal valorExtra, DataTable dtcupon, decimal ivaPorcentaje)
        {
            Clases.clsDistrDescuentos distribucion = nuevaDistribucion;
            distribucion.distDescuentosPromociones(ref dgDetalle, Desc1, LePonenPromo, idpromocion, tipoArticuloParticipante, articulosParticipantes, valorExtra, dtcupon, ivaPorcentaje);
            dtArticulosDescuentos = distribucion.dtArticulosDescuentos;
            // The total is read from the same instance that ran the distribution, after
            // dtArticulosDescuentos has been copied.
            return distribucion.tDescProm;
        }
    }
}
