/*
 * Holds the state and setup for a cash-payment customer dialog in billing: many fields and
 * pass-through properties that the billing screen and later steps read and write, plus three
 * constructors. The full constructor takes the billing screen's totals, detail grid, product table
 * and program data sets. It wires a business-logic proxy and three query helpers, gives the proxy
 * and two of the helpers the same pedido flag and server address, and prepares the payment table.
 * It then fills the customer boxes from a one-row client table and shows the rounded total. The
 * shorter constructors leave most helpers null, so only the full one sets up everything the query
 * fields need.
 */
namespace FormasPago
{
    using FormasPago.Clases;
    using Generales;
    using LogicaNegociosPV.Proxy;
    using modControles;
    using Promociones.Clases;
    using System;
    using System.Data;
    using System.Windows.Forms;

    public partial class frmClienteEfectivo : System.Windows.Forms.Form
    {
		/// <summary>
		/// Fixed consent wording kept as text in this form; nothing shown here changes it.
		/// </summary>
		private System.String consentimiento = "Doy mi consentimiento expreso y sin reserva para uso de la información personal, contenida en este documento para el Programa Medicación Frecuente";
		/// <summary>
		/// Both lists start empty for every new form instance and are never filled by the
		/// constructors shown.
		/// </summary>
		private System.Collections.Generic.List<System.String> lstPromocionSinPregunta = new System.Collections.Generic.List<System.String>();
		private System.Collections.Generic.List<System.String> lstPromCBUnica = new System.Collections.Generic.List<System.String>();
		
		/// <summary>
		/// Business-logic proxy built from UbicacionLogicaNegocios and Conexion in the two
		/// parameterized constructors; it stays null with the parameterless one.
		/// </summary>
		private LogicaNegociosPV.Proxy.FacturacionPV facturaPV;
		private System.String UbicacionLogicaNegocios;
		/// <summary>
		/// The three query helpers are created only by the full constructor, so they are null after
		/// the other two constructors.
		/// </summary>
		private clsGeneral consultasGenerales;
		private clsMedicacionFrecuente consultasMF;
		private clsPromociones consultaPromociones;
		/// <summary>
		/// Connection object passed through untouched to the proxy, the helpers and the card form.
		/// </summary>
		private System.Object Conexion;
		private frm_retencion retencion;
		public System.String userID;
		public System.String puntoemision;
		public System.String autorizacionsri;
		public System.String numerofactura;
		private System.Boolean esPsicotropico;
		private System.Boolean esSecPublico;
		private System.String numCedula;
		private System.Data.DataTable dtproformadet;
		private System.String strMoneda;
		private System.String strListaPrecios;
		private System.String strNombreUsuario;
		public System.Int32 num_proforma;
		public System.Boolean bancerrarCE;
		public System.Decimal porcentaje;
		public System.Boolean bandPorcentaje;
		private frmTarjetaEfectivo TarjEfect;
		private System.Boolean esTarjetaDescuento;
		private System.String valorTDE1;
		private frm_ConsumidorFinal fConsumidorFinal;
		/// <summary>
		/// Tax rate from the billing screen (IvaFact); stays 0 unless the full constructor runs.
		/// </summary>
		private System.Decimal IVA1 = 0m;
		/// <summary>
		/// Replaced by a Copy of the caller's table in the full constructor, so row edits here do
		/// not reach the billing screen's table.
		/// </summary>
		private System.Data.DataTable dtProductosAsignados = new System.Data.DataTable();
		/// <summary>
		/// The full constructor replaces this placeholder grid with the caller's grid object
		/// itself, so changes made through dgDetalle show on the billing screen.
		/// </summary>
		private System.Windows.Forms.DataGridView dgDetalle = new System.Windows.Forms.DataGridView();
		public System.Boolean cantidadDiferente = false;
		/// <summary>
		/// These private text boxes only receive a snapshot of the caller's Text values, so later
		/// edits to them here do not flow back to the caller's boxes.
		/// </summary>
		private System.Windows.Forms.TextBox txtpvp = new System.Windows.Forms.TextBox();
		private System.Windows.Forms.TextBox txttotal = new System.Windows.Forms.TextBox();
		private System.Windows.Forms.TextBox txtDescProm = new System.Windows.Forms.TextBox();
		private System.Windows.Forms.TextBox txtDescuento = new System.Windows.Forms.TextBox();
		private System.Windows.Forms.TextBox txtsubtotalnoiva = new System.Windows.Forms.TextBox();
		private System.Windows.Forms.TextBox txtsubtotaliva = new System.Windows.Forms.TextBox();
		private System.Windows.Forms.TextBox txtiva = new System.Windows.Forms.TextBox();
		/// <summary>
		/// Running invoice amounts that start at zero; the constructors shown do not set them.
		/// </summary>
		private System.Decimal valorPVP = 0m;
		private System.Decimal SUBTOTALIVA = 0m;
		private System.Decimal SUBTOTALNOIVA = 0m;
		private System.Decimal IVAREAL = 0m;
		private System.Decimal DESCUENTOREAL = 0m;
		private System.Decimal TOTALFACT = 0m;
		public System.Decimal descuentoPromocion = 0m;
		public System.Decimal valorDescuento = 0m;
		private System.Decimal valorfacturacion = 0m;
		/// <summary>
		/// Each of these tables is named but starts with no columns, except dtFormasPago, which
		/// gets its columns in the full constructor.
		/// </summary>
		private System.Data.DataTable dtSecuencial = new System.Data.DataTable("dtSecuencial");
		/// <summary>
		/// The full constructor swaps this for the caller's table reference, which may be null.
		/// </summary>
		public System.Data.DataTable dtClientes = new System.Data.DataTable("CLIENTES");
		public System.Data.DataTable dtFormasPago = new System.Data.DataTable("FORMAS_PAGO");
		public System.Data.DataTable dtDatosFP = new System.Data.DataTable("DATOS_FPAGO");
		public System.Data.DataTable dtArticulosFacturacion = null;
		/// <summary>
		/// Double total is separate from valTotal and valTotalAux; the full constructor's total
		/// argument goes only to the decimal pair.
		/// </summary>
		public System.Double total;
		public System.String usuario;
		public System.String ip_caja;
		/// <summary>
		/// String flag kept as "N" by default, matching the style of cumplebase below rather than a
		/// Boolean.
		/// </summary>
		private System.String imprimefechaemi = "N";
		public System.Int32 digitosseriefact = 7;
		public System.Data.DataTable guardarConsumidorFinal;
		public FormasPago.Clases.clsDistrDescuentos clsDistrDesc;
		/// <summary>
		/// Both formats default to month/year with a four-digit year.
		/// </summary>
		private System.String formatofechacaducidad = "MM/yyyy";
		private System.String formatofechaemision = "MM/yyyy";
		private System.String strAutorizacionSRI = "";
		private System.String strEmisionValida = "";
		private System.String fechaEmision = "";
		private System.Boolean esProforma = false;
		private System.Boolean esLoadProforma = false;
		/// <summary>
		/// Not the same member as the private aplicaRetencionProforma behind the
		/// AplicaRetencionProforma property; the two differ only in letter case and hold separate
		/// values.
		/// </summary>
		public System.Boolean aplicaretencionProforma = false;
		public System.Boolean iniciarProforma = false;
		private System.String ipOficina = "";
		public System.Boolean autorizarprof = false;
		private System.Data.DataTable dtArtPromoDscto = new System.Data.DataTable();
		public System.Boolean Aceptado = false;
		private System.Boolean descAplicado = false;
		public System.Decimal descuento = 0m;
		public System.Decimal valdescuento = 0m;
		private System.Data.DataTable dtArticulosParticipantes = new System.Data.DataTable();
		private System.Data.DataTable dtClasesPArticipantes = new System.Data.DataTable();
		private System.Data.DataTable dtLineasParticipantes = new System.Data.DataTable();
		private System.Data.DataTable dtSegmentosParticipantes = new System.Data.DataTable();
		private System.String tipoArticuloParticipante = "";
		private System.String ipServerFarmacia = "";
		private System.DateTime fechaSis;
		private System.Data.DataSet dsCondiciones = new System.Data.DataSet();
		private System.Data.DataSet dsPremios = new System.Data.DataSet();
		private System.Data.DataSet dsPremios1 = new System.Data.DataSet();
		private System.Data.DataTable dtPromocionesCumplidas = new System.Data.DataTable();
		private System.Data.DataTable dtPromocionesCumplidasAux = new System.Data.DataTable();
		private System.Data.DataTable dtPromocionesCumplidasStatic = new System.Data.DataTable();
		private System.Data.DataTable dtDescuentosTabla = new System.Data.DataTable();
		private System.Data.DataTable dtPromocionesCupon = new System.Data.DataTable();
		private System.Data.DataTable dtArticulosCupon = new System.Data.DataTable();
		private System.Data.DataTable dtArticulosCuponStatic = new System.Data.DataTable();
		public System.Data.DataTable dtPV_PROMOCIONES_FACTURAS = new System.Data.DataTable();
		public System.Data.DataTable dtDescuentosTabla2 = new System.Data.DataTable();
		private System.Boolean aplicaPromocion;
		private System.Boolean esClienteEspecifico = false;
		public System.Decimal valorExtra = 0m;
		public System.Decimal pago = 0m;
		public System.Decimal cambio = 0m;
		public System.Decimal totalDescuento = 0m;
		private System.Boolean clienteSeleccionado = false;
		private System.Data.DataTable dtTablaResultadoPromocion;
		public Promociones.Clases.clsProcesarDatos procesar;
		public System.Data.DataSet dsTablasPromociones = new System.Data.DataSet();
		public System.Data.DataTable dtDatosPromociones;
		public System.Data.DataTable dtPremios = new System.Data.DataTable();
		public System.Data.DataTable dtPremiosCupon_O = new System.Data.DataTable();
		public System.Data.DataTable dtPV_PROMOCIONES_MOVPREMIOS = new System.Data.DataTable();
		public System.Data.DataTable dtPV_PROMOCIONES_MOVPREMIOS_1 = new System.Data.DataTable();
		public System.Data.DataTable dtPV_PROMOCIONES_MOVPREMIOS_ACTUAL_1 = new System.Data.DataTable();
		public System.Data.DataTable dtPV_PROMOCIONES_MOVPREMIOS_DISP_1 = new System.Data.DataTable();
		public System.Data.DataTable dtPremiosSeleccionados_1 = new System.Data.DataTable();
		private System.Boolean inicio = false;
		public System.Boolean esCanjeManualPromociones = false;
		private System.Boolean esDesdeCedula = false;
		private System.Boolean preguntaPromociones = true;
		private System.Data.DataTable dtCupoPromociones;
		private System.Data.DataTable dtResultadoCupoPromociones;
		public System.Data.DataTable dtFacturasCupoEfectivo = new System.Data.DataTable();
		private System.Boolean existeCupoEfectivo = false;
		public System.String observacionconsfinal = "";
		public System.String cumplebase = "N";
		public System.Data.DataTable dtBaseConsFinal = new System.Data.DataTable("dtBaseConsFinal");
		public System.Data.DataTable dtFactConsFinal = new System.Data.DataTable("dtFactConsFinal");
		private System.Data.DataTable dtArticulosDesc = new System.Data.DataTable();
		public System.Data.DataTable dtDescuentoEfect = new System.Data.DataTable();
		private System.Boolean estadoTarjeta = false;
		private System.Data.DataTable dtConsultaDescuento = new System.Data.DataTable();
		private System.String valorTarjeta = "";
		public System.Boolean es_promocionalPVP = false;
		public System.Data.DataTable dtPV_PromocionesDescuentoPromocional = new System.Data.DataTable();
		public System.Data.DataTable dtPV_PromocionesRecargasGanadas = new System.Data.DataTable();
		public System.Data.DataTable dtPV_PromocionesValidaCodigosExternos = new System.Data.DataTable();
		/// <summary>
		/// Kept as text with a default of "0" and exposed through ValorFacturaPVP.
		/// </summary>
		private System.String valorFacturaPVP = "0";
		public System.Data.DataTable dtcuponesMedF = new System.Data.DataTable("CUPONES_MEDF");
		public System.Data.DataTable dtarticuloscanje = new System.Data.DataTable("ARTICULOS_CANJE");
		public System.Data.DataTable dtFacturasCruce = new System.Data.DataTable("FACTURAS_CRUCE");
		public System.Boolean aceptaMF = false;
		public System.Boolean aceptaMFCopia = false;
		private System.Boolean medicacionF = false;
		private System.Data.DataTable dtMedicoMF = null;
		private System.Decimal totalMF = 0m;
		private System.Decimal subTotalMF = 0m;
		private System.Decimal subTotalCeroMF = 0m;
		private System.Decimal subTotalDoceMF = 0m;
		private System.Decimal ivaDoceMF = 0m;
		private System.Int32 nroReimpresionesMF = 0;
		private System.String esCanje = "";
		private System.Boolean esFacturaCanje = false;
		private System.Boolean consultaMF = false;
		public System.Data.DataSet dsProductosNovartis = null;
		public System.Data.DataSet dsPromocionNovartis = new System.Data.DataSet();
		public System.Data.DataSet dsVentaNovartis;
		public System.Data.DataTable dtMFNovartis = new System.Data.DataTable();
		public System.Boolean aplicaConsentimiento = false;
		public System.Data.DataTable dtConsentimiento = new System.Data.DataTable();
		public System.Boolean esClienteNuevo = false;
		public System.Int32 ValorConsentimiento = 0;
		public System.Data.DataTable dtLaboratorioConsentimiento = new System.Data.DataTable();
		public System.Boolean productosNovartis = false;
		public System.Data.DataSet dsProductosPfizer = null;
		public System.Data.DataSet dsVentasPfizer;
		public System.Data.DataTable dtMFPfizer = new System.Data.DataTable();
		public System.Data.DataTable dtMFPfizerDevBon = new System.Data.DataTable();
		public System.Data.DataTable dtConvenioFact = new System.Data.DataTable("CONVENIO_FACT");
		private System.Data.DataTable dtConvenios = new System.Data.DataTable("dtConvenios");
		private System.Data.DataTable dtValorFormasPago = new System.Data.DataTable();
		private System.Decimal valorEfectivoPar = 0m;
		private System.Boolean valorVPEncontrado = false;
		private System.Decimal valorAnteriorDescuento = 0m;
		private System.Boolean sd_esPedido = false;
		/// <summary>
		/// String companions to the Boolean flags, defaulting to "NO"; they are set independently,
		/// so the string and Boolean forms can disagree.
		/// </summary>
		private System.String sd_es_pedido = "NO";
		private System.String sd_formaPago = "";
		private System.String sd_es_mf = "NO";
		public System.Data.DataTable SD_PsicoResultado = new System.Data.DataTable();
		public System.String sd_es_novartis = "NO";
		private System.String tipoCanjeMf = "";
		public System.Data.DataTable sd_MedFrecCanjes = new System.Data.DataTable("cd_MedFrecCanjes");
		public System.Data.DataTable se_MedFrecInfoFacturas = new System.Data.DataTable("de_MedFrecInfoFacturas");
		public System.Data.DataTable sd_MedFrecCruces = new System.Data.DataTable("cd_MedFrecCanjes");
		public System.Boolean sd_nuevo_cliente = false;
		public System.Boolean validaF5 = false;
		private System.Data.DataTable dtValorPorPromocion = new System.Data.DataTable();
		private System.Data.DataTable dtValorPorPromocionAux = new System.Data.DataTable();
		private System.Int32 identificarTarjeta = 0;
		private System.Boolean esFactura = false;
		private System.String existe_conexion_mf;
		public System.Int64 codPedido_SD;
		private System.DateTime vigenciaDesde;
		private System.String strUbicacionSistema = "";
		private System.Data.DataTable dtdesc = new System.Data.DataTable("dtdesc");
		private System.Data.DataTable dtBarrasDesc = new System.Data.DataTable("dtBarrasDesc");
		private System.Boolean mensajeCedula = false;
		private System.Decimal valRet = 0m;
		private System.String barrasdesc = "";
		private System.String serieFact = "";
		private System.Boolean esconfinal = true;
		private System.Decimal valTotal = 0m;
		private System.Decimal valPagado = 0m;
		private System.Decimal valTotalAux = 0m;
		private System.Decimal valorVuelto = 0m;
		public System.String tipoDocumento = "";
		private System.String ValFactura = "";
		/// <summary>
		/// Zero-padded text form of the register number built in the full constructor, while
		/// codCajaRegistrador below holds the numeric form.
		/// </summary>
		private System.String codCajaRegistradora = "";
		public System.String noaplicacupon = "";
		private System.String strUsuario = "";
		private System.String strOficina = "";
		private System.String strSucursal = "";
		private System.String strCompania = "";
		private System.String strCaja = "";
		private System.String strIdBodega = "";
		private System.String strUsuarioBdd = "";
		private System.String strClaveBdd = "";
		private System.String strIpBdd = "";
		private System.String strNomBdd = "";
		private System.String autorizacionSRI = "";
		private System.String numFactura = "";
		private System.String establecimientoSRI = "";
		private System.String strNombreOficina = "";
		private System.String strNombreSucursal = "";
		private System.String strCentroCosto = "";
		/// <summary>
		/// Parsed with Convert.ToInt32 from the caja argument; non-numeric text throws during
		/// construction.
		/// </summary>
		private System.Int32 codCajaRegistrador = 0;
		private System.Int32 GetErroresFactura = 0;
		private System.Boolean PromocionProforma = false;
		public System.Decimal porcentajeProformaInicial = 0m;
		private System.String formaPagoRecuperada = "";
		private System.String sucursalPrecios = "";
		private System.String listaPreciosCargada = "";
		private System.Boolean proformaRecuperada = false;
		public System.Boolean PAF = false;
		public System.String articuloEliminados = "";
		public System.String listaselect = "";
		public System.String tieneIvaInsPublica = "";
		private System.String Formatofecha = "";
		/// <summary>
		/// A fresh helper instance per form, created at field initialization for every constructor.
		/// </summary>
		private FormasPago.Clases.Generales general = new FormasPago.Clases.Generales();
		private System.Boolean aplicaRetencionProforma = false;
		private System.String tipoIdCliente;
		private System.Data.DataTable articulosVirtualesRecargas;
		private System.Data.DataTable datosRetencion;
		private System.Boolean esCalravex;
		private System.Boolean esCalravexProforma;
		/// <summary>
		/// Designer-owned component container used by InitializeComponent.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		private System.Windows.Forms.Panel panel3;
		private modControles.ctrButtonI btnSalir;
		private modControles.ctrButtonI btnAceptar;
		public modControles.crtTextBox txtcedula;
		private modControles.ctrLabel lblTexto;
		private System.Windows.Forms.TextBox txtnombres;
		private System.Windows.Forms.Panel panel1;
		private modControles.ctrLabel ctrLabel6;
		private modControles.ctrLabel ctrLabel5;
		public modControles.crtTextBox txtVuelto;
		public modControles.crtTextBox txtPago;
		private System.Windows.Forms.TextBox txtdireccion;
		private modControles.ctrLabel ctrLabel1;
		private modControles.ctrLabel lblNombres;
		private modControles.ctrLabel ctrLabel3;
		private System.Windows.Forms.Panel panel2;
		private modControles.ctrLabel lblCodigo;
		private modControles.ctrLabel ctrLabel4;
		private modControles.crtTextBox txtTotalFactura;
		public modControles.crtTextBox txtBarrasDesc;
		private System.Windows.Forms.CheckBox chbRetencion;
		private System.Windows.Forms.Label lblMensaje;
		private System.Windows.Forms.ErrorProvider error;
		private modControles.ctrButtonI btnConsultaSaldo;
		private modControles.ctrLabel lblMensajeTarjeta;

		/// <summary>
		/// Every property below is a plain pass-through over one field with no validation or side
		/// effects; setting one changes only that field and recalculates nothing.
		/// </summary>
		public System.String Tipo_IdCliente
		{
			get
			{
				return this.tipoIdCliente;
			}
			set
			{
				this.tipoIdCliente = value;
			}
		}

		public System.String ValorFacturaPVP
		{
			get
			{
				return this.valorFacturaPVP;
			}
			set
			{
				this.valorFacturaPVP = value;
			}
		}

		/// <summary>
		/// The backing field is never initialized in the code shown, so this returns null until a
		/// caller sets it.
		/// </summary>
		public System.Data.DataTable dtArticulosVirtualesRecargas
		{
			get
			{
				return this.articulosVirtualesRecargas;
			}
			set
			{
				this.articulosVirtualesRecargas = value;
			}
		}

		/// <summary>
		/// Also null until assigned from outside, since no constructor fills datosRetencion.
		/// </summary>
		public System.Data.DataTable dtDatosRetencion
		{
			get
			{
				return this.datosRetencion;
			}
			set
			{
				this.datosRetencion = value;
			}
		}

		/// <summary>
		/// Setting this swaps the table instance itself; any previous rows are dropped, not merged.
		/// </summary>
		public System.Data.DataTable DtValorPorPromocion
		{
			get
			{
				return this.dtValorPorPromocion;
			}
			set
			{
				this.dtValorPorPromocion = value;
			}
		}

		public System.Data.DataTable DtConsultaDescuento
		{
			get
			{
				return this.dtConsultaDescuento;
			}
			set
			{
				this.dtConsultaDescuento = value;
			}
		}

		/// <summary>
		/// Backed by private aplicaRetencionProforma, not by the public field
		/// aplicaretencionProforma, so writes through one do not show through the other.
		/// </summary>
		public System.Boolean AplicaRetencionProforma
		{
			get
			{
				return this.aplicaRetencionProforma;
			}
			set
			{
				this.aplicaRetencionProforma = value;
			}
		}

		public System.String IpOficina
		{
			get
			{
				return this.ipOficina;
			}
			set
			{
				this.ipOficina = value;
			}
		}

		/// <summary>
		/// Wraps the public field iniciarProforma, so both routes read and write the same value.
		/// </summary>
		public System.Boolean IniciarProformas
		{
			get
			{
				return this.iniciarProforma;
			}
			set
			{
				this.iniciarProforma = value;
			}
		}

		public System.Boolean EsPsicotropico
		{
			get
			{
				return this.esPsicotropico;
			}
			set
			{
				this.esPsicotropico = value;
			}
		}

		public System.Boolean AplicaPromocion
		{
			get
			{
				return this.aplicaPromocion;
			}
			set
			{
				this.aplicaPromocion = value;
			}
		}

		public System.Decimal IvaDoceMF
		{
			get
			{
				return this.ivaDoceMF;
			}
			set
			{
				this.ivaDoceMF = value;
			}
		}

		public System.Decimal SubTotalDoceMF
		{
			get
			{
				return this.subTotalDoceMF;
			}
			set
			{
				this.subTotalDoceMF = value;
			}
		}

		public System.Decimal SubTotalCeroMF
		{
			get
			{
				return this.subTotalCeroMF;
			}
			set
			{
				this.subTotalCeroMF = value;
			}
		}

		public System.Decimal SubTotalMF
		{
			get
			{
				return this.subTotalMF;
			}
			set
			{
				this.subTotalMF = value;
			}
		}

		public System.Decimal TotalMF
		{
			get
			{
				return this.totalMF;
			}
			set
			{
				this.totalMF = value;
			}
		}

		public System.String EsCanje
		{
			get
			{
				return this.esCanje;
			}
			set
			{
				this.esCanje = value;
			}
		}

		/// <summary>
		/// Wraps the public field aceptaMF; aceptaMFCopia is a separate field this property does
		/// not touch.
		/// </summary>
		public System.Boolean AceptaMF
		{
			get
			{
				return this.aceptaMF;
			}
			set
			{
				this.aceptaMF = value;
			}
		}

		/// <summary>
		/// Starts as an empty string; no constructor shown sets it.
		/// </summary>
		public System.String SerieFact
		{
			get
			{
				return this.serieFact;
			}
			set
			{
				this.serieFact = value;
			}
		}

		/// <summary>
		/// Returns null until set, because dtMedicoMF is declared with a null initializer.
		/// </summary>
		public System.Data.DataTable DtMedicoMF
		{
			get
			{
				return this.dtMedicoMF;
			}
			set
			{
				this.dtMedicoMF = value;
			}
		}

		public System.Int32 NroReimpresionesMF
		{
			get
			{
				return this.nroReimpresionesMF;
			}
			set
			{
				this.nroReimpresionesMF = value;
			}
		}

		public System.Boolean EsFacturaCanjeMF
		{
			get
			{
				return this.esFacturaCanje;
			}
			set
			{
				this.esFacturaCanje = value;
			}
		}

		public System.Boolean ConsultaMF
		{
			get
			{
				return this.consultaMF;
			}
			set
			{
				this.consultaMF = value;
			}
		}

		public System.Boolean EsProforma
		{
			get
			{
				return this.esProforma;
			}
			set
			{
				this.esProforma = value;
			}
		}

		/// <summary>
		/// Exposes dtproformadet, which no constructor assigns, so it is null until a caller sets
		/// it.
		/// </summary>
		public System.Data.DataTable DTproformadetFac
		{
			get
			{
				return this.dtproformadet;
			}
			set
			{
				this.dtproformadet = value;
			}
		}

		public System.Data.DataTable DtArticulosDes
		{
			get
			{
				return this.dtArticulosDesc;
			}
			set
			{
				this.dtArticulosDesc = value;
			}
		}

		public System.String StrSucursalPrecios
		{
			get
			{
				return this.sucursalPrecios;
			}
			set
			{
				this.sucursalPrecios = value;
			}
		}

		public System.String StrlistaPreciosCargada
		{
			get
			{
				return this.listaPreciosCargada;
			}
			set
			{
				this.listaPreciosCargada = value;
			}
		}

		public System.String FormaPagoRecuperadaProformaFact
		{
			get
			{
				return this.formaPagoRecuperada;
			}
			set
			{
				this.formaPagoRecuperada = value;
			}
		}

		public System.Boolean ProformaRecuperada
		{
			get
			{
				return this.proformaRecuperada;
			}
			set
			{
				this.proformaRecuperada = value;
			}
		}

		/// <summary>
		/// Backed by autorizacionSRI, which is distinct from both strAutorizacionSRI
		/// (StrAutorizacionSRI) and the public field autorizacionsri.
		/// </summary>
		public System.String AutorizacionSRIFac
		{
			get
			{
				return this.autorizacionSRI;
			}
			set
			{
				this.autorizacionSRI = value;
			}
		}

		/// <summary>
		/// Backed by numFactura, separate from the public field numerofactura.
		/// </summary>
		public System.String NumeroFactura
		{
			get
			{
				return this.numFactura;
			}
			set
			{
				this.numFactura = value;
			}
		}

		public System.String EstablecimientoSRI
		{
			get
			{
				return this.establecimientoSRI;
			}
			set
			{
				this.establecimientoSRI = value;
			}
		}

		/// <summary>
		/// Wraps the public field porcentajeProformaInicial, so both names share one value.
		/// </summary>
		public System.Decimal PorcentajeInicialProforma
		{
			get
			{
				return this.porcentajeProformaInicial;
			}
			set
			{
				this.porcentajeProformaInicial = value;
			}
		}

		/// <summary>
		/// The full constructor's sd_esPedido argument goes to the proxy's SD_esPedido, not to this
		/// field, so this property stays false unless a caller sets it.
		/// </summary>
		public System.Boolean SD_EsPedido
		{
			get
			{
				return this.sd_esPedido;
			}
			set
			{
				this.sd_esPedido = value;
			}
		}

		/// <summary>
		/// String form of the pedido flag, defaulting to "NO" and kept apart from the Boolean
		/// SD_EsPedido.
		/// </summary>
		public System.String SD_Es_Pedido
		{
			get
			{
				return this.sd_es_pedido;
			}
			set
			{
				this.sd_es_pedido = value;
			}
		}

		public System.String SD_FormaPago
		{
			get
			{
				return this.sd_formaPago;
			}
			set
			{
				this.sd_formaPago = value;
			}
		}

		public System.String SD_Es_MF
		{
			get
			{
				return this.sd_es_mf;
			}
			set
			{
				this.sd_es_mf = value;
			}
		}

		/// <summary>
		/// A different field from the one behind AutorizacionSRIFac, so the two authorization
		/// properties can hold different values.
		/// </summary>
		public System.String StrAutorizacionSRI
		{
			get
			{
				return this.strAutorizacionSRI;
			}
			set
			{
				this.strAutorizacionSRI = value;
			}
		}

		public System.String StrEmisionValida
		{
			get
			{
				return this.strEmisionValida;
			}
			set
			{
				this.strEmisionValida = value;
			}
		}

		public System.String TIPOCANJEMF
		{
			get
			{
				return this.tipoCanjeMf;
			}
			set
			{
				this.tipoCanjeMf = value;
			}
		}

		public System.Boolean EsCalravex
		{
			get
			{
				return this.esCalravex;
			}
			set
			{
				this.esCalravex = value;
			}
		}

		public System.Boolean EsCalravexProforma
		{
			get
			{
				return this.esCalravexProforma;
			}
			set
			{
				this.esCalravexProforma = value;
			}
		}

		/// <summary>
		/// Builds only the designer controls; the proxy, helpers, card form and consumer form stay
		/// null.
		/// </summary>
		public frmClienteEfectivo()
		{
			this.InitializeComponent();
		}

		/// <summary>
		/// Sets up identity and connection fields, the proxy, the card form and the consumer form,
		/// then builds the external-code table structure last. It creates no query helpers, gives
		/// dtFormasPago no columns and leaves the register fields at their defaults.
		/// </summary>
		public frmClienteEfectivo(
			System.String UbicacionLogicaNegocios
			, System.Object Conexion
			, System.String usuario
			, System.String oficina
			, System.String sucursal
			, System.String compania
			, System.String strUbicacionSistema
			, System.String strNombreOficina
			, System.String strNombreSucursal
			, System.String strCentroCosto
			, System.Int32 GetErroresFactura
			)
		{
			// InitializeComponent must run first so the designer controls exist before any later
			// step uses them.
			this.InitializeComponent();
			this.UbicacionLogicaNegocios = UbicacionLogicaNegocios;
			this.Conexion = Conexion;
			this.strUsuario = usuario;
			this.strOficina = oficina;
			this.strSucursal = sucursal;
			this.strCompania = compania;
			this.strNombreOficina = strNombreOficina;
			this.strNombreSucursal = strNombreSucursal;
			this.strCentroCosto = strCentroCosto;
			this.GetErroresFactura = GetErroresFactura;
			// The proxy is built after the location and connection fields are assigned, so it
			// receives the caller's values rather than nulls.
			this.facturaPV = new LogicaNegociosPV.Proxy.FacturacionPV(this.UbicacionLogicaNegocios, this.Conexion);
			this.TarjEfect = new FormasPago.frmTarjetaEfectivo(this.UbicacionLogicaNegocios, this.Conexion, oficina);
			this.fConsumidorFinal = new frm_ConsumidorFinal();
			this.crearEstructuraTableCodExternos();
		}

		public frmClienteEfectivo(
			System.String UbicacionLogicaNegocios
			, System.Object Conexion
			, System.String usuario
			, System.String oficina
			, System.String sucursal
			, System.String compania
			, System.String idBodega
			, System.Decimal total
			, System.Data.DataTable dtCliente
			, System.Data.DataTable dtProductosAsignadosFac
			, ref System.Windows.Forms.DataGridView dgDetalleFact
			, System.String numCedula
			, System.Boolean esPublico
			, System.Decimal valorfacturacion
			, System.String caja
			, System.Decimal IvaFact
			, ref System.Windows.Forms.TextBox txtpvpFac
			, ref System.Windows.Forms.TextBox txttotalFac
			, ref System.Windows.Forms.TextBox txtDescPromFac
			, ref System.Windows.Forms.TextBox txtDescuentoFac
			, ref System.Windows.Forms.TextBox txtsubtotalnoivaFac
			, ref System.Windows.Forms.TextBox txtsubtotalivaFac
			, ref System.Windows.Forms.TextBox txtivaFac
			, ref System.Data.DataSet dsPromocionNovartisFac
			, ref System.Data.DataSet dsVentaNovartisFac
			, ref System.Data.DataTable dtMFNovartisFac
			, ref System.Data.DataSet dsVentasPfizerFac
			, ref System.Data.DataTable dtMFPfizerFac
			, ref System.Data.DataTable dtMFPfizerDevBonFac
			, System.Boolean sd_esPedido
			, System.String sd_ipServidorFarma
			, System.String strNombreOficina
			, System.String strNombreSucursal
			, System.String strCentroCosto
			, System.Int32 GetErroresFactura
			, System.String strNombreUsuario
			, System.String usuarioBdd
			, System.String claveBdd
			, System.String strMoneda
			)
		{
			// Designer controls must exist before txtcedula, txtnombres and the other boxes are
			// filled further down.
			this.InitializeComponent();
			// Runs before any assignment below, so at this point UbicacionLogicaNegocios and
			// Conexion still hold their default null values, unlike in the shorter constructor
			// where it runs last.
			this.crearEstructuraTableCodExternos();
			this.UbicacionLogicaNegocios = UbicacionLogicaNegocios;
			this.Conexion = Conexion;
			this.strUsuario = usuario;
			this.strOficina = oficina;
			this.strSucursal = sucursal;
			this.strCompania = compania;
			this.strIdBodega = idBodega;
			this.strCaja = caja;
			this.IVA1 = IvaFact;
			// Copy gives this form its own rows, so the caller's product table is not altered from
			// here.
			this.dtProductosAsignados = dtProductosAsignadosFac.Copy();
			// Plain reference assignment: this form and the billing screen share one grid.
			this.dgDetalle = dgDetalleFact;
			// Throws FormatException for non-numeric caja text and OverflowException beyond Int32;
			// a null caja converts to 0.
			this.codCajaRegistrador = System.Convert.ToInt32(this.strCaja);
			this.strNombreOficina = strNombreOficina;
			this.strNombreSucursal = strNombreSucursal;
			this.strCentroCosto = strCentroCosto;
			this.GetErroresFactura = GetErroresFactura;
			// Only the Text strings are copied, even though the boxes arrive by ref; the caller's
			// boxes are not written to here.
			this.txtpvp.Text = txtpvpFac.Text;
			this.txttotal.Text = txttotalFac.Text;
			this.txtDescProm.Text = txtDescPromFac.Text;
			this.txtDescuento.Text = txtDescuentoFac.Text;
			this.txtsubtotalnoiva.Text = txtsubtotalnoivaFac.Text;
			this.txtsubtotaliva.Text = txtsubtotalivaFac.Text;
			this.txtiva.Text = txtivaFac.Text;
			
			// These data sets and tables are stored by reference, so rows added or changed through
			// this form are seen by the caller's objects.
			this.dsPromocionNovartis = dsPromocionNovartisFac;
			this.dsVentaNovartis = dsVentaNovartisFac;
			this.dtMFNovartis = dtMFNovartisFac;
			
			this.dsVentasPfizer = dsVentasPfizerFac;
			this.dtMFPfizer = dtMFPfizerFac;
			this.dtMFPfizerDevBon = dtMFPfizerDevBonFac;
			
			this.facturaPV = new LogicaNegociosPV.Proxy.FacturacionPV(this.UbicacionLogicaNegocios, this.Conexion);
			// The pedido flag and server address are pushed to this form's proxy and then to the
			// facturaPV member of two helpers, so queries through any of them share the same
			// values; consultasMF is not given these values here.
			this.facturaPV.SD_esPedido = sd_esPedido;
			this.facturaPV.sd_ipServidorF = sd_ipServidorFarma;
			this.consultasGenerales = new clsGeneral(this.UbicacionLogicaNegocios, this.Conexion);
			this.consultasMF = new clsMedicacionFrecuente(this.UbicacionLogicaNegocios, this.Conexion);
			this.consultaPromociones = new clsPromociones(this.UbicacionLogicaNegocios, this.Conexion);
			
			this.consultasGenerales.facturaPV.SD_esPedido = sd_esPedido;
			this.consultasGenerales.facturaPV.sd_ipServidorF = sd_ipServidorFarma;
			
			this.consultaPromociones.facturaPV.SD_esPedido = sd_esPedido;
			this.consultaPromociones.facturaPV.sd_ipServidorF = sd_ipServidorFarma;
			 
			// Queries the payment parameters for this office with payment code "EFE"; the two
			// values are read from the helper right after that call.
			this.consultasGenerales.DatosFormasPago(this.strOficina, "EFE");
			this.valorEfectivoPar = this.consultasGenerales.ValorFPPar;
			this.valorVPEncontrado = this.consultasGenerales.ExisteParamFP;
			
			this.clsDistrDesc = new FormasPago.Clases.clsDistrDescuentos();
			// DataColumn created with only a name defaults to string, so valor_pagado, vuelto and
			// DESCUENTO hold text and readers must convert them to numbers.
			this.dtFormasPago.Columns.Add(new System.Data.DataColumn("TipoPago"));
			this.dtFormasPago.Columns.Add(new System.Data.DataColumn("valor_pagado"));
			this.dtFormasPago.Columns.Add(new System.Data.DataColumn("vuelto"));
			this.dtFormasPago.Columns.Add(new System.Data.DataColumn("idfila"));
			this.dtFormasPago.Columns.Add(new System.Data.DataColumn("DESCUENTO"));

			// Server time from the proxy; the slashes and colons in a custom format are replaced
			// by the current culture's date and time separators, so a culture with a '-' date
			// separator gives dashes.
			this.Formatofecha = this.facturaPV.ObtenerFecha().ToString("yyyy/MM/dd HH:mm:ss");
			
			this.dtClientes = dtCliente;
			this.valorfacturacion = valorfacturacion;
			
			// Only a client table with exactly one row fills the boxes; null, empty or multi-row
			// tables leave them as InitializeComponent set them.
			if (this.dtClientes != null && this.dtClientes.Rows.Count == 1)
			{
				this.txtcedula.Text = this.dtClientes.Rows[0]["numero_idcliente"].ToString();
				this.txtnombres.Text = this.dtClientes.Rows[0]["nombre_razon"].ToString();
				// An empty address becomes "S/N"; a DBNull value also turns into an empty string
				// through ToString and so gets "S/N" too.
				this.txtdireccion.Text = 
					(
						this.dtClientes.Rows[0]["direccion"].ToString().Equals("")
						? "S/N"
						: this.dtClientes.Rows[0]["direccion"].ToString()
					);
			}
			
			// AwayFromZero rounds a midpoint up in size: 10.125 shows as 10.13, where the default
			// banker's rounding would give 10.12. Only the display is rounded; valTotal and
			// valTotalAux keep the exact amount.
			this.txtTotalFactura.Text = System.Math.Round(total, 2, System.MidpointRounding.AwayFromZero).ToString();
			this.valTotalAux = total;
			this.valTotal = total;
			
			this.numCedula = numCedula;
			this.esSecPublico = esPublico;
			
			// Width 3 right-aligns with leading spaces, then each space becomes a zero: caja "5"
			// gives "  5", then "005"; "12" gives "012"; a longer value such as "1234" is not cut.
			this.codCajaRegistradora = 
				System.String.Format("{0,3}", this.strCaja).Replace(' ', '0');
			
			this.TarjEfect = new FormasPago.frmTarjetaEfectivo(this.UbicacionLogicaNegocios, this.Conexion, oficina);
			// Loaded fresh on each construction through the MF helper created above, which must
			// exist before this call.
			this.dtLaboratorioConsentimiento = this.consultasMF.CargarLaboratoriosConsentimiento();
			
			// A new consumer form per dialog instance, so state from an earlier dialog is not
			// reused.
			this.fConsumidorFinal = new frm_ConsumidorFinal();
		}
	}
}
