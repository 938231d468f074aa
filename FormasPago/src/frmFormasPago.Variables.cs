/*
 * Holds the instance state of the frmFormasPago Windows Forms form as fields of a partial class,
 * plus its parameterless constructor. Every field takes its starting value from its initializer,
 * and C# runs these initializers before the constructor body. The tables, data sets and lists
 * created here therefore already exist, empty and without columns or rows, when
 * InitializeComponent is called. Public fields can be read and written by any code holding a
 * reference to the form, while the rest stay reachable only inside the class. Fields initialized
 * to null have no instance until something assigns them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

namespace FormasPago
{

    public partial class frmFormasPago : Form
    {
        #region Variables

        /// <summary>
        /// Text fields start as the empty string rather than null, so equality checks against ""
        /// and calls such as Length or Trim work from the start without a null guard.
        /// </summary>
        string strUbicacionLogicaNegocios = "";
        string strUbicacionSistema = "";
        /// <summary>
        /// string.Empty is the same value as the "" used by the neighbouring fields, so comparing
        /// this field against either literal gives the same result.
        /// </summary>
        string aplicaCupon = string.Empty;
        string plazoCredito = "";
        public string noaplicacupon = "";
        string estadoAceptar = "";
        /// <summary>
        /// The grid is created when the form is constructed, so it is never null. It starts with no
        /// columns and no rows until code adds them.
        /// </summary>
        DataGridView dgDetalle = new DataGridView();
        DataTable dtProductosAsignados = new DataTable();
        DataTable dtClientesFact = new DataTable();
        bool esFacturacionServicios = false;
        string FormaPagoRecuperadaProforma = "";
        string sucursalPrecios = "";
        string listaPreciosCargada = "";
        /// <summary>
        /// The number is kept as text and starts at "0". Parsing it with decimal.Parse before any
        /// assignment yields zero, whereas an empty string would throw a FormatException.
        /// </summary>
        string strTxtDescuento = "0";
        decimal incrementoConvCargada = 0;
        int GetErroresFactura = 0;

        public decimal IVA1 = 0;

        DataTable dtArticulosDesc = new DataTable();
        string TipoDocumento = "";
        string establecimientoSRI = "";
        string numFactura = "";
        string strIdBodega = "";
        int digitosseriefact = 0;
        int codCajaRegistrador = 0;
        string strIpServer = "";
        string strCaja = "";
        string strUsuario = "";
        string strSucursal = "";
        string strCompania = "";
        string autorizacionSRI = "";
        /// <summary>
        /// This table, dtMFPfizer and dtMFPfizerDevBon start as null. Any member access on them
        /// before assignment throws a NullReferenceException. By contrast, dsVentasPfizer is
        /// instantiated here and exists as an empty DataSet from construction.
        /// </summary>
        public System.Data.DataTable dtMFNovartis = null;
        public System.Data.DataSet dsVentasPfizer = new System.Data.DataSet();
        public System.Data.DataTable dtMFPfizer = null;
        public System.Data.DataTable dtMFPfizerDevBon = null;
        string strFormaPagoRecuperadaProformaFact = "";
        decimal valorPVP = 0;
        decimal SUBTOTALIVA = 0;
        decimal SUBTOTALNOIVA = 0;
        decimal IVAREAL = 0;
        decimal DESCUENTOREAL = 0;
        decimal TOTALFACT = 0;
        public bool PAF = false;
        public decimal valorDescuento = 0;
        bool proformaRecuperada = false;
        public string listaselect = "";
        string formaPagoRecuperada = "";
        public bool cantidadDiferente = false;
        public string articuloEliminados = "";
        string formaPago = "";
        decimal porcentajeProformaInicial = 0;
        bool promocionProforma = false;
        public bool autorizarprof = false;
        public string autorizacionconv = "";
        public string cedulaconvenio = "";
        public string tipocconvenio = "";

        decimal valorSubtotalNoIva = 0;

        FormasPago.Clases.Generales gen = new FormasPago.Clases.Generales();

        string ipOficina = "";

        DataTable dtResultados = new DataTable();
        bool esTarjetaDescuento = false;
        bool esTarjeta = false;
        bool existeCupoEfectivo = false;
        public decimal totalCorpConvProforma = 0;
        public System.Data.DataTable dtFacturasCupoEfectivo = new System.Data.DataTable();
        /// <summary>
        /// Passing a name sets TableName, which a DataSet uses as the key in its Tables collection
        /// and as the element name when the table is written as XML. Tables created without a name
        /// keep an empty TableName, and adding one to a DataSet gives it a default name such as
        /// Table1.
        /// </summary>
        public System.Data.DataTable dtBaseConsFinal = new System.Data.DataTable("dtBaseConsFinal");
        decimal ValorIva_tarjetas = 0;
        decimal ValorSubtotalIva_tarjetas = 0;
        decimal valorSubtotalNoIva_tarjetas = 0;
        decimal valormontominimo_tarjeta = 0;
        public string procesatarjetas = "";
        DataTable dtDataFast = new DataTable("DATAFAST");
        /// <summary>
        /// This flag starts true, unlike most boolean fields here, so code that tests it sees the
        /// manual case until something sets it to false.
        /// </summary>
        public bool esManual = true;
        bool tarjetaauto = false;
        /// <summary>
        /// The typed table from PuntoVenta.BddPuntoVenta already has the columns defined by its
        /// typed dataset. The plain DataTable instances in this class start with no columns at all.
        /// </summary>
        public PuntoVenta.BddPuntoVenta.PV_VOUCHERDataTable dtVoucher = new PuntoVenta.BddPuntoVenta.PV_VOUCHERDataTable();
        string ProcesaAutorizacion = "";
        int numEnter = 0;
        string numtarX = "";
        /// <summary>
        /// This table and dtPlazoTipoCredito are both created with the TableName VTC_TipoCredito. A
        /// lookup by that name inside a single DataSet can therefore resolve to only one of them.
        /// </summary>
        DataTable dtTipoCredito = new DataTable("VTC_TipoCredito");
        DataTable dtPlazoTipoCredito = new DataTable("VTC_TipoCredito");
        public bool esTarjetaCreditoAutomatico = false;
        int vigencia_notascredito = 0;
        string notascredito_pago = "";
        /// <summary>
        /// Starts as null, like dtCon, dtTar, dtRet and the convenio tables below. Code reading
        /// rows from any of these must run after they are assigned.
        /// </summary>
        public System.Data.DataTable dtCheque = null;
        bool desdeTarjeta = false;
        DataTable dtConvenioInstitucion = new DataTable();
        DataTable dtConvenios = new DataTable("dtConvenios");
        int idConvCredInstituciones = 0;
        string numeroGrupo = string.Empty;
        int idConvCliente = 0;
        string nombreConvCliente = "";
        string promocionesconvenio = "";
        bool conveniorestmf = false;
        bool esCorporativo = false;
        bool esConvenio = false;
        decimal valAntesDesc = 0;
        decimal valorFormaPago = 0;
        public bool bancerrar = false;
        bool CreditoBuscado = false;
        string strListaPrecio = "";
        string strNoCopias = "";
        string strCubreIva = "";
        string strLeyenda = "";
        string strTodasFP = "";
        string strTodasOficinas = "";
        string strRUCtipo = "";
        string strIdConvenio = "";
        string strNombreConv = "";
        string strPorConv = "";
        string strRucConvenio = "";
        string strFacturaA = "";
        string strTodasPromociones = "";
        string tiponombreconvenio = "";
        public System.Data.DataTable dtCon = null;
        public System.Data.DataTable dtTar = null;
        public System.Data.DataTable dtRet = null;
        /// <summary>
        /// Unlike dtCon, dtTar and dtRet just above, this table is instantiated and named dtDatosFP
        /// here, so it can receive columns and rows without a prior assignment.
        /// </summary>
        public System.Data.DataTable dtDatosFP = new System.Data.DataTable("dtDatosFP");
        DataTable dtConvenioPromo = null;
        DataTable dtartconvenio = null;
        DataTable dtsegconvenio = null;
        DataTable dtartmfconvenio = null;
        DataTable dtartconveniopromo = null;
        DataTable dtNiveles = new DataTable("TBL_NIVELES");
        DataTable dtNIVELESARTICULOS = new DataTable();
        bool pagoTarCheque = false;
        string serieFact = "";
        string codCajaRegistradora = "";
        DataTable cuponesqsedebenimprimir = new DataTable();
        /// <summary>
        /// These two text flags start at "S" while most text flags start empty. A check comparing
        /// either one to "S" is true before any other code assigns it.
        /// </summary>
        string convenioTMF = "S";
        string convenioTP = "S";
        decimal ValorIva = 0;
        decimal ValorSubtotalIva = 0;
        decimal valorTarjetaCredito = 0;
        DataTable dtcupocliente = null;
        public string numautorizacion = "";
        public System.Data.DataTable dtbonoscarga = null;
        bool aceptaPago = false;
        bool aplicret = false;
        bool listaprecio = false;
        public decimal descuento = 0;
        public decimal descuentob = 0;
        public decimal valdescuento = 0;
        public decimal valdescuentobar = 0;
        string barrasdesc = "";
        /// <summary>
        /// Starts as the text "NO" rather than a boolean. Comparisons must match this exact
        /// spelling and case, because string equality in C# is ordinal by default.
        /// </summary>
        public string es_factura_alquiler = "NO";
        string strautorizacion = "";
        public System.Data.DataTable dtFormasPago = new System.Data.DataTable("FORMAS_PAGO");
        DataTable dtformapconv = null;
        public decimal recargo = 0;
        /// <summary>
        /// DateTime.Now is evaluated once, when the form instance is constructed, and uses the
        /// local clock. The value stays fixed for the life of the form unless reassigned, so it
        /// records construction time rather than the time of later use.
        /// </summary>
        DateTime dtFechaActual = DateTime.Now;
        string strOficina = "";
        int fila = 0;
        string tipopa = "";
        decimal valorTarjeta = 0;
        bool ventanaCerrada = false;
        DataTable dtMedicoMF = new DataTable("MEDICO");
        public System.Data.DataSet dsProductosNovartis = null;
        public System.Data.DataSet dsVentaNovartis = null;
        bool esFacturaCanjeMF = false;
        bool aceptaMF = false;
        public System.Data.DataTable dtcuponesMedF = new System.Data.DataTable("CUPONES_MEDF");
        public System.Data.DataTable dtarticuloscanje = new System.Data.DataTable("ARTICULOS_CANJE");
        public System.Data.DataTable dtFacturasCruce = new System.Data.DataTable("FACTURAS_CRUCE");
        DataTable dtClientes = new DataTable("dtClientes");
        int nroReimpresionesMF = 0;
        public System.Data.DataTable dtLaboratorioConsentimiento = new System.Data.DataTable();
        public bool productosNovartis = false;
        public System.Data.DataTable dtConsentimiento = new System.Data.DataTable();
        public bool aplicaConsentimiento = false;
        /// <summary>
        /// The fixed consent text lives in a private instance field rather than a constant, so each
        /// form carries its own copy and code inside the class may replace it.
        /// </summary>
        string consentimiento = "Doy mi consentimiento expreso y sin reserva para uso de la información personal, contenida en este documento para el Programa Medicación Frecuente";
        public bool esClienteNuevo = false;
        /// <summary>
        /// Public integer starting at zero. Any meaning for other values is set by the code that
        /// assigns it.
        /// </summary>
        public int ValorConsentimiento = 0;
        bool esProforma = false;
        public bool aplicaretencionProforma = false;
        public decimal dsctoConvProforma = 0;
        public bool iniciarProforma = false;
        bool aplicaRetencionProforma = false;

        public string formaPagoProforma = "";

        string requiereDocumentos = "";
        public string autorizacionDescuento = "";
        public string pacienteConv = "";

        #endregion

        #region VariablesPromociones

        DataTable dtArticulosParticipantes = new DataTable();
        DataTable dtClasesPArticipantes = new DataTable();
        DataTable dtLineasParticipantes = new DataTable();
        string tipoArticuloParticipante = "";
        DataTable dtSegmentosParticipantes = new DataTable();
        DataSet dsCondiciones = new DataSet();
        DataSet dsPremios = new DataSet();
        DataSet dsPremios1 = new DataSet();
        DataSet dsCondicionesSinTarjeta = new DataSet();
        DataSet dsPremiosSinTarjeta = new DataSet();
        DataSet dsPremios1SinTarjeta = new DataSet();
        DataTable dtTablaResultadoPromocionSinTarjeta = new DataTable();
        DataTable dtPremiosSinTarjeta = new DataTable();
        DataTable dtPremiosCupon_OSinTarjeta = new DataTable();
        DataTable dtDatosPromocionesSinTarjeta = new DataTable();
        DataTable dtTablaResultadoPromocion = new DataTable();
        DataTable dtPromocionesCumplidas = new DataTable();
        DataTable dtPromocionesCumplidasAux = new DataTable();
        public System.Data.DataTable dtPV_PROMOCIONES_FACTURAS = new System.Data.DataTable();
        public System.Data.DataTable dtDescuentosTabla2 = new System.Data.DataTable();
        public decimal valorExtra = 0;
        public decimal pago = 0;
        public decimal cambio = 0;
        public decimal totalDescuento = 0;
        public bool banCancelarpromociones = false;
        decimal valTotalAux = 0;
        DataTable dtDescuentosTabla = new DataTable();
        DataTable dtPromocionesCupon = new DataTable();
        DataTable dtArticulosCupon = new DataTable();
        public System.Data.DataTable dtPremiosCupon_O = new System.Data.DataTable();
        bool esClienteEspecifico = false;
        public System.Data.DataSet dsTablasPromociones = new System.Data.DataSet();
        public System.Data.DataTable dtPremios = new System.Data.DataTable();
        public System.Data.DataTable dtPremiosIva = new System.Data.DataTable();
        public string cedulaCliente = "";
        public string tipo_idcliente = "";
        bool opcionTab = false;
        /// <summary>
        /// Starts at DialogResult.Abort, which is neither Yes nor No. A test for either of those
        /// answers is false until a real answer is stored here.
        /// </summary>
        DialogResult promocionYESNO = DialogResult.Abort;

        public System.Data.DataTable dtPV_PROMOCIONES_MOVPREMIOS = new System.Data.DataTable();

        public System.Data.DataTable dtPV_PROMOCIONES_MOVPREMIOS_1 = new System.Data.DataTable();

        public System.Data.DataTable dtPV_PROMOCIONES_MOVPREMIOS_ACTUAL_1 = new System.Data.DataTable();

        public System.Data.DataTable dtPV_PROMOCIONES_MOVPREMIOS_DISP_1 = new System.Data.DataTable();

        public System.Data.DataTable dtPremiosSeleccionados_1 = new System.Data.DataTable();

        public string ipServidorFarmacia = "";

        /// <summary>
        /// Bool asignados a promociones en tarjetas de credito
        /// </summary>
        bool permitePromociones = true;

        /// <summary>
        /// One declaration creates three separate decimal fields, each initialized to zero.
        /// </summary>
        decimal base0 = 0, base12 = 0, valorExtraIva = 0;


        /// <summary>
        /// The lists start empty rather than null. Contains returns false and Count is 0 until
        /// items are added, so lookups need no null check.
        /// </summary>
        List<string> lstPromCBUnica = new List<string>();

        DataTable dtDatosPromocionesTarjetasAux = new DataTable();

        string idPromocionesSinTarjeta = "";

        List<string> lstPromoCBSintarjeta = new List<string>();


        public bool es_promocionalPVP = false;
        public System.Data.DataTable dtPV_PromocionesDescuentoPromocional = new System.Data.DataTable();
        public System.Data.DataTable dtPV_PromocionesRecargasGanadas = new System.Data.DataTable();
        List<string> lstPromocionSinPregunta = new List<string>();
        /// <summary>
        /// Tabla con los datos para la validacion de codigo externo.
        /// </summary>
        public System.Data.DataTable dtPV_PromocionesValidaCodigosExternos = new System.Data.DataTable();


        DataTable dtPremiosConfirmadosTarjetas = new DataTable();
        decimal valorAnteriorDescuento = 0;
        /// <summary>
        /// Like strTxtDescuento, this holds a number as text starting at "0", so it parses to zero
        /// before it is ever assigned.
        /// </summary>
        string valorFacturaPVP = "0";
        public bool esRecetaElectronica = false;
        public string rucRecetaElectronica = "";

        public decimal copagoReceta = 0;
        public bool esValorCopagoReceta = false;
        public decimal valorCopagoReceta = 0;
        public int idConvenioRecetaElectronica = 0;


        #endregion

        DataTable dtValorFormasPago = new DataTable();

        /// <summary>
        /// Both fields start at their defaults, zero and false.
        /// </summary>
        decimal valorFPPar = 0;
        bool valorVPEncontrado = false;
        #region VariablesSinda
        /// <summary>
		/// Indica si la factura a emitir es un pedido
		/// </summary>
		private bool sd_esPedido = false;

		/// <summary>
		/// Ip del servidor de farmacia hacia el que se envia la informacion
		/// </summary>
		public string sd_ipServidorF = "";

		/// <summary>
		/// Indica si es una factura o pedido
		/// </summary>
		public bool SD_esFactura = true;

		/// <summary>
		/// Datatable que guarda los datos de la autorizacion
		/// </summary>
		public DataTable sd_dtAutorizacion = new DataTable();

		/// <summary>
		/// Datatable con los numeros de targeta autorizadas
		/// </summary>
		public DataTable sd_tar_aut = new DataTable();

		/// <summary>
		/// Public text field starting empty. Callers can set it directly because it has no property
		/// wrapper or validation.
		/// </summary>
		public string sd_PreciosSucursal = "";
        #endregion

        /// <summary>
        /// Named after the table it is meant to hold. The name set here becomes its key if the
        /// table is placed in a DataSet.
        /// </summary>
        DataTable dtGE_PAR_ComprobantesRetencion = new DataTable("GE_PAR_ComprobantesRetencion");

        /// <summary>
        /// Both tables are created empty at construction. The explicit private modifier matches the
        /// default accessibility of the other undecorated fields.
        /// </summary>
        private DataTable dtValorPorPromocionAux = new DataTable();
        private DataTable dtValorPorPromocion = new DataTable();

        /// <summary>
        /// No initializer is given, so the field stays null until something in the class assigns
        /// it.
        /// </summary>
        private IContainer components;

        /// <summary>
        /// The constructor takes no arguments and runs only InitializeComponent. Because field
        /// initializers finish before the constructor body starts, that call can already use every
        /// table, list and data set created above.
        /// </summary>
        public frmFormasPago()
        {
            InitializeComponent();
        }
    }
}
