/*
 * Declares the controls of a Windows Forms payment screen, the form's working fields, and the
 * public accessors callers use to pass sale data in and read it back. The controls include the tab
 * control tabFormasPago with tab pages such as tabRetenciones, tabCheques, tabtarcredito,
 * tabConvenio, tabCorporativo, TabMonto, tabNotasCredito and tabBonos, the grid dgFormasPago, and
 * the cash, payment, change and total boxes. Every accessor reads or writes a single field with no
 * checks, except ClsSubtotalIva and ClsSubtotalNoIva, which read through clsDistrDesc. Several
 * properties store into a field whose name differs from theirs. A value can therefore be reached
 * under one name and missed under a look-alike field.
 */
using System;
using System.Data;
using System.Windows.Forms;
namespace FormasPago
{
    public partial class frmFormasPago : System.Windows.Forms.Form
    {
        /// <summary>
        /// These designer fields are only declared here, so each one stays null until something
        /// constructs it. Code that runs before the controls are built cannot use them.
        /// </summary>
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.GroupBox gbFormasPago;
        /// <summary>
        /// The tab pages declared below are separate fields from tabFormasPago. Whether each
        /// appears on it depends on how the controls are parented, not on these declarations.
        /// </summary>
        private System.Windows.Forms.TabControl tabFormasPago;
        private System.Windows.Forms.TabPage tabRetenciones;
        private System.Windows.Forms.Panel pRetenciones;
        /// <summary>
        /// Despite the dt prefix, dtAnioRet is a DateTimePicker control, like dtValidezRet and
        /// dtValidezTar. The DataTable fields further down use the same prefix, so check the type
        /// before using a dt name.
        /// </summary>
        private System.Windows.Forms.DateTimePicker dtAnioRet;
        private System.Windows.Forms.Label label4;
        /// <summary>
        /// Many data-entry boxes use modControles.crtTextBox, while others further down are plain
        /// System.Windows.Forms.TextBox. Code that walks the controls by type has to allow for
        /// both.
        /// </summary>
        private modControles.crtTextBox txtautorizacionret;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.ComboBox cboTipoRet;
        private modControles.crtTextBox txtNoRet;
        private System.Windows.Forms.Label label29;
        private modControles.crtTextBox txtNomRet;
        private modControles.crtTextBox txtValorRet;
        private System.Windows.Forms.Label label31;
        private System.Windows.Forms.Label label28;
        private modControles.crtTextBox txtRucRet;
        private System.Windows.Forms.Label label30;
        private System.Windows.Forms.DateTimePicker dtValidezRet;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TabPage tabCheques;
        private System.Windows.Forms.Panel pCheques;
        /// <summary>
        /// rbtAutomatico and rbtManual are RadioButtons. WinForms unchecks one when the other is
        /// checked, as long as both share the same parent container.
        /// </summary>
        private System.Windows.Forms.RadioButton rbtAutomatico;
        private System.Windows.Forms.RadioButton rbtManual;
        private System.Windows.Forms.Panel pchequeaut;
        private System.Windows.Forms.Label label68;
        /// <summary>
        /// txtaniocheque is a text box, not a DateTimePicker like dtAnioRet. A year entered here
        /// reaches code as the string in its Text and has to be converted before any date
        /// arithmetic.
        /// </summary>
        private modControles.crtTextBox txtaniocheque;
        private System.Windows.Forms.ComboBox cboTipoDoc;
        private System.Windows.Forms.ComboBox cboGenerocheque;
        private System.Windows.Forms.Label label72;
        private System.Windows.Forms.Label label7;
        private modControles.crtTextBox txtNomChq;
        private modControles.crtTextBox txtValorChq;
        private modControles.crtTextBox txtRucChq;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label11;
        private modControles.crtTextBox txtNoChq;
        private modControles.crtTextBox txtcuentaChq;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.ComboBox cboBancoChq;
        private modControles.crtTextBox txtAutorizacionChq;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label label16;
        private modControles.crtTextBox txtTelefonoChq;
        private System.Windows.Forms.TabPage tabtarcredito;
        private System.Windows.Forms.Panel pTarjetas;
        private System.Windows.Forms.Label label44;
        private modControles.crtTextBox txtCodAutorizacion;
        private System.Windows.Forms.GroupBox groupBox1;
        /// <summary>
        /// lblminimotarjeta, lbliva, lblbase12 and lblbase0 are Labels. The figures they show are
        /// display text, and reading them back gives strings, not decimals.
        /// </summary>
        private System.Windows.Forms.Label lblminimotarjeta;
        private System.Windows.Forms.Label label70;
        private System.Windows.Forms.Label lbliva;
        private System.Windows.Forms.Label label71;
        private System.Windows.Forms.Label lblbase12;
        private System.Windows.Forms.Label label69;
        private System.Windows.Forms.Label lblbase0;
        private System.Windows.Forms.Label label67;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox cboBancoTar;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.Label label66;
        /// <summary>
        /// txtTarjetaManual and txtNoTarjeta are plain TextBox controls rather than crtTextBox.
        /// Whatever crtTextBox adds does not apply to these two card fields.
        /// </summary>
        private System.Windows.Forms.TextBox txtTarjetaManual;
        private System.Windows.Forms.ComboBox cboTarjeta;
        private modControles.crtTextBox txtTelefonoTar;
        private System.Windows.Forms.ComboBox cboTarAutomatico;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.Label label1;
        private modControles.crtTextBox txtNoVoucher;
        private System.Windows.Forms.DateTimePicker dtValidezTar;
        /// <summary>
        /// cboplazo is a separate control from cmbPlazo and cmbPlazoC further down. Both the cbo
        /// and cmb prefixes name ComboBoxes in this form.
        /// </summary>
        private System.Windows.Forms.ComboBox cboplazo;
        private modControles.crtTextBox txtAutorizacionTar;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.ComboBox cbotipocredito;
        private System.Windows.Forms.Label label23;
        private modControles.crtTextBox txtLoteTar;
        /// <summary>
        /// chVoucherManual is an independent CheckBox. Its state is not tied to txtNoVoucher by
        /// anything declared here.
        /// </summary>
        private System.Windows.Forms.CheckBox chVoucherManual;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.TextBox txtNoTarjeta;
        private modControles.crtTextBox txtvalortarjeta;
        private System.Windows.Forms.TabPage tabConvenio;
        private System.Windows.Forms.Panel pConvenio;
        private System.Windows.Forms.Label label39;
        private System.Windows.Forms.ComboBox cboConvenios;
        private System.Windows.Forms.Label label38;
        private modControles.crtTextBox txtDscAdicional;
        private System.Windows.Forms.Label label37;
        private modControles.crtTextBox txtRecargo;
        private System.Windows.Forms.Label label36;
        private modControles.crtTextBox txtAutConvenio;
        private System.Windows.Forms.Label label35;
        private modControles.crtTextBox txtCopago;
        private System.Windows.Forms.Label label33;
        private modControles.crtTextBox txtDeducible;
        private System.Windows.Forms.Label label32;
        /// <summary>
        /// txtValorConv is public, unlike the controls around it, so code outside the form can read
        /// or replace its text directly. txtValorCorporativo is the only other public control
        /// field.
        /// </summary>
        public modControles.crtTextBox txtValorConv;
        private System.Windows.Forms.Label lblCredito;
        private modControles.crtTextBox txtAutMatriz;
        private System.Windows.Forms.TabPage tabCorporativo;
        private System.Windows.Forms.Panel pCorporativo;
        private System.Windows.Forms.ComboBox cboCorporativo;
        private System.Windows.Forms.Label label58;
        private modControles.crtTextBox txtRecargoCorp;
        public modControles.crtTextBox txtValorCorporativo;
        private modControles.crtTextBox txtAutCredito;
        private System.Windows.Forms.Label label59;
        private modControles.crtTextBox txtAutMatrizCorp;
        private System.Windows.Forms.Label label60;
        private System.Windows.Forms.Label label65;
        private modControles.crtTextBox txtDscAdicionalCorp;
        private System.Windows.Forms.Label label64;
        private System.Windows.Forms.Label label61;
        private System.Windows.Forms.Label label63;
        private modControles.crtTextBox txtCopagoCorp;
        private System.Windows.Forms.Label label62;
        private modControles.crtTextBox txtDeducibleCorp;
        private System.Windows.Forms.TabPage TabMonto;
        private System.Windows.Forms.Label label34;
        private System.Windows.Forms.Panel pcredito;
        private modControles.crtTextBox txtUsado;
        private modControles.crtTextBox txtSobregiro;
        private modControles.crtTextBox txtSaldo;
        private modControles.crtTextBox txtCupo;
        private System.Windows.Forms.Label label40;
        private System.Windows.Forms.Label label41;
        private System.Windows.Forms.Label label42;
        private System.Windows.Forms.Label label43;
        private System.Windows.Forms.TabPage tabNotasCredito;
        private System.Windows.Forms.Panel pNotasCredito;
        /// <summary>
        /// The text boxes declared from here through txtValorBono are all plain TextBox controls,
        /// including txtFexhaNCR, txtFechaDesdeBono and txtFechaHastaBono. Their values reach code
        /// as strings, never as DateTime.
        /// </summary>
        private System.Windows.Forms.TextBox txtValorPAgado;
        private System.Windows.Forms.TextBox txtFexhaNCR;
        private System.Windows.Forms.TextBox txtNotaCredito;
        private System.Windows.Forms.Label label49;
        private System.Windows.Forms.Label label45;
        private System.Windows.Forms.Label label46;
        private System.Windows.Forms.TextBox txtSaldoaPagarNC;
        private System.Windows.Forms.Label label47;
        private System.Windows.Forms.Label label48;
        private System.Windows.Forms.TextBox txtValorPagar;
        private System.Windows.Forms.TabPage tabBonos;
        private System.Windows.Forms.Panel pBonos;
        private System.Windows.Forms.Label label57;
        private System.Windows.Forms.TextBox txtValorBonoPagar;
        private System.Windows.Forms.TextBox txtManejaSaldoBono;
        private System.Windows.Forms.TextBox txtFechaHastaBono;
        private System.Windows.Forms.TextBox txtFechaDesdeBono;
        private System.Windows.Forms.Label label55;
        private System.Windows.Forms.TextBox txtCodBono;
        private System.Windows.Forms.Label label50;
        private System.Windows.Forms.Label label51;
        private System.Windows.Forms.Label label52;
        private System.Windows.Forms.TextBox txtNombreBono;
        private System.Windows.Forms.TextBox txtSaldoBono;
        private System.Windows.Forms.Label label56;
        private System.Windows.Forms.Label label53;
        private System.Windows.Forms.Label label54;
        private System.Windows.Forms.TextBox txtValorBono;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label label5;
        /// <summary>
        /// The amount in txtTotalFactura is held apart from the decimal field total and the
        /// ValorFacturaPVP string. Nothing in these declarations keeps the three in step.
        /// </summary>
        private modControles.crtTextBox txtTotalFactura;
        private System.Windows.Forms.Panel panel1;
        /// <summary>
        /// chbRetencion is a CheckBox. It is separate from the AplicaRetencionProforma flag, and
        /// nothing declared here copies one into the other.
        /// </summary>
        private System.Windows.Forms.CheckBox chbRetencion;
        private modControles.crtTextBox txtVuelto;
        private modControles.crtTextBox txtPago;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label8;
        private modControles.crtTextBox txtEfectivo;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.GroupBox gbPagos;
        /// <summary>
        /// forma_pago, valor_pagado, gvTab and gvdatos are DataGridViewTextBoxColumn fields
        /// declared beside dgFormasPago. A column belongs to a grid only once it is added to that
        /// grid's Columns.
        /// </summary>
        private System.Windows.Forms.DataGridView dgFormasPago;
        private System.Windows.Forms.DataGridViewTextBoxColumn forma_pago;
        private System.Windows.Forms.DataGridViewTextBoxColumn valor_pagado;
        private System.Windows.Forms.DataGridViewTextBoxColumn gvTab;
        private System.Windows.Forms.DataGridViewTextBoxColumn gvdatos;
        /// <summary>
        /// ErrorProvider shows an icon beside any control it is given an error message for, and
        /// keeps showing it until that message is cleared.
        /// </summary>
        private System.Windows.Forms.ErrorProvider error;
        private System.Windows.Forms.ToolTip ttpMsg;
        /// <summary>
        /// A System.Windows.Forms.Timer raises Tick on the UI thread, so its handler may touch the
        /// controls directly. It fires only while Enabled is true.
        /// </summary>
        private System.Windows.Forms.Timer timerTarjeta;
        private System.Windows.Forms.Label lblMensaje;
        /// <summary>
        /// Several buttons have generic names, such as ctrButtonI1, ctrButtonI3, ctrButtonI5,
        /// ctrButtonI6, ctrButtonI15 and btn1 to btn3. What each one does is decided by the handler
        /// wired to it.
        /// </summary>
        private modControles.ctrButtonI btn_AceptarP;
        private modControles.ctrButtonI ctrButtonI3;
        private modControles.ctrButtonI btn3;
        private modControles.ctrButtonI ctrButtonI1;
        private modControles.ctrButtonI btn2;
        private modControles.ctrButtonI ctrButtonI5;
        private modControles.ctrButtonI ctrButtonI6;
        private modControles.ctrButtonI btn1;
        private modControles.ctrButtonI btnBuscarNC;
        private modControles.ctrButtonI btnNuevo;
        private modControles.ctrButtonI btnPagarNC;
        private modControles.ctrButtonI btnPagarBono;
        private modControles.ctrButtonI btnNuevoBono;
        private modControles.ctrButtonI btnPagarRet;
        /// <summary>
        /// dataGridViewTextBoxColumn1 to dataGridViewTextBoxColumn4 are column objects separate
        /// from forma_pago, valor_pagado, gvTab and gvdatos. Which grid holds them depends on where
        /// they are added.
        /// </summary>
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn4;
        private modControles.ctrButtonI btnPagarChq;
        private modControles.ctrButtonI btnPagarTar;
        private modControles.ctrButtonI btnPagarCon;
        private modControles.ctrButtonI btnPagarCorporativo;
        private modControles.ctrButtonI ctrButtonI15;
        private System.Windows.Forms.Label lblSD_Seguridad;
        private System.Windows.Forms.TextBox txt_SDSeguridad;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Panel panel4;
        /// <summary>
        /// txtUsadoEfectivo, txtSaldoEfectivo and txtCupoEfectivo are separate boxes from txtUsado,
        /// txtSaldo and txtCupo above. Writing to one set leaves the other untouched.
        /// </summary>
        private modControles.crtTextBox txtUsadoEfectivo;
        private modControles.crtTextBox txtSaldoEfectivo;
        private modControles.crtTextBox txtCupoEfectivo;
        private System.Windows.Forms.Label label74;
        private System.Windows.Forms.Label label75;
        private System.Windows.Forms.Label label76;
        /// <summary>
        /// cmbPlazo and cmbPlazoC each pair with their own label, lblPlazo and lblPlazoC. They are
        /// independent lists with no shared selection.
        /// </summary>
        private System.Windows.Forms.ComboBox cmbPlazo;
        private System.Windows.Forms.Label lblPlazo;
        private System.Windows.Forms.ComboBox cmbPlazoC;
        private System.Windows.Forms.Label lblPlazoC;
        private modControles.ctrButtonI btnpedirautorizacion;
        private System.Windows.Forms.Label lblmsgcorporatvo;
        /// <summary>
        /// chxNoExportador and chxExportador are CheckBoxes, not RadioButtons, so WinForms lets
        /// both be checked, or both unchecked, at once. Keeping them exclusive needs code, and the
        /// same holds for chxFisica and chxElectronica.
        /// </summary>
        private System.Windows.Forms.CheckBox chxNoExportador;
        private System.Windows.Forms.CheckBox chxExportador;
        private modControles.ctrLabel ctrLabel10;
        private modControles.ctrLabel ctrLabel9;
        private System.Windows.Forms.CheckBox chxFisica;
        private System.Windows.Forms.CheckBox chxElectronica;
        /// <summary>
        /// The four value boxes txtIvaServicio, txtServicioFuente, txtIvaBien and txtFuenteBien are
        /// plain TextBox controls captioned by modControles.ctrLabel fields. Their contents are
        /// strings until converted.
        /// </summary>
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.TextBox txtIvaServicio;
        private modControles.ctrLabel lblivaServicio;
        private System.Windows.Forms.TextBox txtServicioFuente;
        private modControles.ctrLabel lblfuenteServicio;
        private modControles.ctrLabel ctrLabel14;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.TextBox txtIvaBien;
        private modControles.ctrLabel lblivaBien;
        private System.Windows.Forms.TextBox txtFuenteBien;
        private modControles.ctrLabel lblfuenteBien;
        private modControles.ctrLabel ctrLabel13;
        /// <summary>
        /// The fields from here down are the form's own working state, as opposed to the designer
        /// controls above. Several of them share a name with a public property further down but are
        /// not the storage that property uses, so check each accessor before relying on a field.
        /// </summary>
        LogicaNegociosPV.Proxy.FacturacionPV facturaPV;
        /// <summary>
        /// objConexion is typed as object, so any use needs a cast to the real connection type. A
        /// wrong cast throws InvalidCastException at run time.
        /// </summary>
        object objConexion; 
        /// <summary>
        /// These query helpers are plain fields that stay null until assigned. Calling into one
        /// before that throws NullReferenceException.
        /// </summary>
        clsGeneral consultasGenerales;
        clsMedicacionFrecuente consultasMF;
        clsPromociones consultaPromociones;
        String strNombreOficina;
        String strNombreSucursal; 
        String strCentroCosto;
        String strMoneda;
        String strNombreUsuario;
        DataSet dsProductosPfizer;
        bool esSecPublico;
        /// <summary>
        /// dtproformadet is a separate reference from dtproformaDetalle further down. Loading rows
        /// into one leaves the other as it was.
        /// </summary>
        DataTable dtproformadet;
        bool esFacturacionServiciosFact;
        bool esSecPublicoFac ;
        string strSucursalPrecios;
        string strlistaPreciosCargada;
        /// <summary>
        /// txtDescuento holds a string, not a control. TxtDescuento never reads or writes this
        /// field, so values set through that property never reach it.
        /// </summary>
        string txtDescuento;
        string autorizacionSRIFac;        
        DataTable dtArticulosDes;
        private DataTable dtproformadetFac;
        private decimal decIncrementoConvCargada;
        private DataSet dsProductosPfizerFact;
        /// <summary>
        /// num_proforma is a public field, not a property, so callers write it directly. It is 0
        /// until set, and no check limits its range.
        /// </summary>
        public int num_proforma;
        private FormasPago.Clases.PromocionesMethodos promoMet;
        FormasPago.Clases.clsProforma proforma;
        frmTarjetaEfectivo TarjEfect;

        /// <summary>
        /// Private auto-property, so only this form reads or writes it. Until something assigns it,
        /// it holds the decimal default of 0.
        /// </summary>
        private decimal CreditoDisponible { set; get; }
        /// <summary>
        /// dtConsultaDescuento is declared private, but the public DtConsultaDescuento hands out
        /// this same reference. Callers can replace the table or change its rows.
        /// </summary>
        private DataTable dtConsultaDescuento;
        /// <summary>
        /// txtEfectivoAuxiliar is a string field, not a text box. It is independent of
        /// txtEfectivo's Text.
        /// </summary>
        private string txtEfectivoAuxiliar;

        /// <summary>
        /// Public and settable by any caller, so this form cannot assume these two strings were set
        /// by its own code.
        /// </summary>
        public String trackI;
        public String trackII;
        private FormasPago.Clases.clsDistrDescuentos clsDistrDesc;
        /// <summary>
        /// trama is null until assigned. Indexing it before then throws NullReferenceException, and
        /// an index past its length throws IndexOutOfRangeException.
        /// </summary>
        private string[] trama;
        /// <summary>
        /// The strings from here to nombrediferido start as null. Comparing them with == is fine,
        /// but calling an instance method such as Trim on one that was never set throws.
        /// </summary>
        private string tipocredito;
        private string numeromeses;
        private string codigoverificacion;
        private string numero_auditoria;
        private string numero_autorizacion;
        private string tarjetaescogio;
        private string tipocreditoescogio;
        private string plazoescogio;
        private string nombretarjeta;
        private string bancotarjeta;
        private string tipocreditovtc;
        private string nombrediferido;
        private DataTable dt_notacreditocanje;
        /// <summary>
        /// Both flags start false. Each must be set explicitly before code that checks it can see
        /// true.
        /// </summary>
        private bool esDifereidoCorporativo;
        private bool esDifereidoConvenio;
        /// <summary>
        /// Starts false; callers switch it on through EsCalravex.
        /// </summary>
        private bool esCalravex = false;
        /// <summary>
        /// numeroPedidoCalravex is null until a caller sets it through NumeroPedidoCalravex.
        /// </summary>
        private string numeroPedidoCalravex;
        /// <summary>
        /// Starts at 0 and is exposed to callers as valorPorcentajeProformaDif.
        /// </summary>
        private decimal porcentajeProformaDif = 0;
        /// <summary>
        /// esCalravexProforma is a separate flag from esCalravex, exposed as EsCalravexProforma.
        /// The two can disagree.
        /// </summary>
        private bool esCalravexProforma = false;
        /// <summary>
        /// articulosVirtualesRecargas is exposed through dtArticulosVirtualesRecargas, which
        /// returns this same reference. Rows a caller adds are seen by the form without another
        /// assignment.
        /// </summary>
        private DataTable articulosVirtualesRecargas;
        private DataTable clientesExportador;
        /// <summary>
        /// Plain pass-through to esCalravex with no checks, so whatever the caller writes is what
        /// the form sees.
        /// </summary>
        public bool EsCalravex { get { return esCalravex; } set { esCalravex = value; } }

        /// <summary>
        /// NumeroPedidoCalravex is a plain pass-through with no checks. A null assigned here is
        /// stored as null.
        /// </summary>
        public string NumeroPedidoCalravex { get { return numeroPedidoCalravex; } set { numeroPedidoCalravex = value; } }

        /// <summary>
        /// Reads and writes porcentajeProformaDif, which starts at 0.
        /// </summary>
        public decimal valorPorcentajeProformaDif { get { return porcentajeProformaDif; } set { porcentajeProformaDif = value; } }
        public bool EsCalravexProforma { get { return esCalravexProforma; } set { esCalravexProforma = value; } }
        /// <summary>
        /// This public property returns the DataTable reference itself, not a copy.
        /// </summary>
        public DataTable dtArticulosVirtualesRecargas { get { return articulosVirtualesRecargas; } set { articulosVirtualesRecargas = value; } }

        /// <summary>
        /// Private, unlike the other table properties on this form, so only this form can replace
        /// clientesExportador.
        /// </summary>
        private DataTable dtClientesExportador { get { return clientesExportador; } set { clientesExportador = value; } }

        /// <summary>
        /// total is a decimal that is 0 until assigned. It is separate from txtTotalFactura and
        /// ValorFacturaPVP.
        /// </summary>
        private decimal total;
        /// <summary>
        /// ValorFacturaPVP holds the amount as a string with no parsing or validation. A value such
        /// as "12,50" is stored exactly as given, and turning it into a number is left to whoever
        /// reads it.
        /// </summary>
        public string ValorFacturaPVP
        {
            get
            {
                return valorFacturaPVP;
            }

            set
            {
                valorFacturaPVP = value;
            }
        }
        /// <summary>
        /// strFactura is not the storage behind NumeroFactura, which uses numFactura. Setting one
        /// does not change the other.
        /// </summary>
        private string strFactura;
        /// <summary>
        /// MaxFactura and MinFactura both start at 0. A range test of the form MinFactura &lt;= x
        /// &lt;= MaxFactura therefore passes only for x = 0 until they are assigned.
        /// </summary>
        private decimal MaxFactura;
        private decimal MinFactura;
        private string[] objcredito;
        /// <summary>
        /// aplicaPromocion is the field AplicaPromocion reads and writes. Setting it here or
        /// through the property gives the same value.
        /// </summary>
        private bool aplicaPromocion;
        private string existe_conexion_mf;
        DataTable dtBancos;
        DataTable dtBancosTarjetas;
        /// <summary>
        /// strdeducible and strcopago are strings kept apart from the txtDeducible and txtCopago
        /// controls. Nothing here copies between them.
        /// </summary>
        private string strdeducible;
        private string strcopago;
        /// <summary>
        /// bancerrarFP is a public field, false by default, that any caller can read or flip.
        /// </summary>
        public bool bancerrarFP;
        /// <summary>
        /// iva backs IVA, and the setter accepts any decimal as given. For example, 12 and 0.12 are
        /// stored as two different values, and negative numbers are not rejected.
        /// </summary>
        private decimal iva;
        private decimal totalRetencion;
        private DataTable datosRetencion;
        public decimal IVA { get { return iva; } set { iva = value; } }
        public decimal valorTotalRetencion { get { return totalRetencion; } set { totalRetencion = value; } }
        public DataTable dtDatosRetencion { get { return datosRetencion; } set { datosRetencion = value; } }
        /// <summary>
        /// dtproformaDetalle backs DtproformaDetalle. It is a different reference from
        /// dtproformadet, which DTproformadetFac exposes.
        /// </summary>
        DataTable dtproformaDetalle;
        DataTable dtPromocionesCumplidasSinTarjeta;
        /// <summary>
        /// procesar and dtDatosPromociones are public fields rather than properties. Callers can
        /// swap them at any time without the form being notified.
        /// </summary>
        public Promociones.Clases.clsProcesarDatos procesar;
        public DataTable dtDatosPromociones;
        DataTable dtCupoPromociones;
        DataTable dtResultadoCupoPromociones;
        private string strTipoComprobante;
        /// <summary>
        /// ClienteExportador is a bool separate from the chxExportador and chxNoExportador
        /// checkboxes. Their states are not linked by these declarations.
        /// </summary>
        private bool ClienteExportador;
        private bool ClienteContrinuyenteEspecial;

        /// <summary>
        /// DtValorPorPromocion stores the caller's table reference as is. Later changes to that
        /// table's rows are visible to the form.
        /// </summary>
        public DataTable DtValorPorPromocion { get { return dtValorPorPromocion; } set { dtValorPorPromocion = value; } }
        /// <summary>
        /// EsTarjetaDescuento and EsTarjeta use two separate fields, esTarjetaDescuento and
        /// esTarjeta. One can be true while the other is false.
        /// </summary>
        public bool EsTarjetaDescuento { get { return esTarjetaDescuento; } set { esTarjetaDescuento = value; } }

        public DataTable DtConsultaDescuento { get { return dtConsultaDescuento; } set { dtConsultaDescuento = value; } }

        public bool EsTarjeta { get { return esTarjeta; } set { esTarjeta = value; } }
        /// <summary>
        /// Uses the expression-bodied form but is still a plain pass-through to tipoIdCliente.
        /// </summary>
        public string Tipo_IdCliente { get => tipoIdCliente; set => tipoIdCliente = value; }
        private string tipoIdCliente;
        /// <summary>
        /// DtproformaDetalle reads and writes dtproformaDetalle. It does not use dtproformadet or
        /// dtproformadetFac.
        /// </summary>
        public DataTable DtproformaDetalle { get { return dtproformaDetalle; } set { dtproformaDetalle = value; } }
        public bool AplicaRetencionProforma
        {
            get
            {
                return aplicaRetencionProforma;
            }

            set
            {
                aplicaRetencionProforma = value;
            }
        }

        /// <summary>
        /// IpOficina stores whatever string it is given, with no format check.
        /// </summary>
        public string IpOficina
        {
            get
            {
                return ipOficina;
            }

            set
            {
                ipOficina = value;
            }
        }

        /// <summary>
        /// FormaPagoProforma and FormaPagoRecuperadaProformaFact use two different fields. Setting
        /// one leaves the other unchanged.
        /// </summary>
        public string FormaPagoProforma
        {
            get
            {
                return formaPagoProforma;
            }

            set
            {
                formaPagoProforma = value;
            }
        }

        /// <summary>
        /// IniciarProformas has a plural name but reads and writes iniciarProforma.
        /// </summary>
        public bool IniciarProformas
        {
            get
            {
                return iniciarProforma;
            }

            set
            {
                iniciarProforma = value;
            }
        }

        public string Notascredito_pago
        {
            get
            {
                return notascredito_pago;
            }

            set
            {
                notascredito_pago = value;
            }
        }

        /// <summary>
        /// EsProforma, ProformaRecuperada and IniciarProformas are three independent flags. Setting
        /// one does not imply anything about the others.
        /// </summary>
        public bool EsProforma
        {
            get
            {
                return esProforma;
            }

            set
            {
                esProforma = value;
            }
        }

        /// <summary>
        /// SerieFact, EstablecimientoSRI and NumeroFactura are independent strings. None of them is
        /// derived from the others here.
        /// </summary>
        public string SerieFact
        {
            get
            {
                return serieFact;
            }

            set
            {
                serieFact = value;
            }
        }

        public bool EsFacturaCanjeMF
        {
            get
            {
                return esFacturaCanjeMF;
            }

            set
            {
                esFacturaCanjeMF = value;
            }
        }

        public DataTable DtMedicoMF
        {
            get
            {
                return dtMedicoMF;
            }

            set
            {
                dtMedicoMF = value;
            }
        }

        /// <summary>
        /// DtClientes is public and backed by dtClientes, while dtClientesExportador is a separate
        /// private table. Replacing one leaves the other as it was.
        /// </summary>
        public DataTable DtClientes
        {
            get
            {
                return dtClientes;
            }

            set
            {
                dtClientes = value;
            }
        }

        /// <summary>
        /// NroReimpresionesMF is a plain int. Negative values and values above any count are
        /// accepted without checks.
        /// </summary>
        public int NroReimpresionesMF
        {
            get
            {
                return nroReimpresionesMF;
            }

            set
            {
                nroReimpresionesMF = value;
            }
        }

        public bool AceptaMF
        {
            get
            {
                return aceptaMF;
            }

            set
            {
                aceptaMF = value;
            }
        }

        public bool AplicaPromocion
        {
            get
            {
                return aplicaPromocion;
            }

            set
            {
                aplicaPromocion = value;
            }
        }

        /// <summary>
        /// EsFacturacionServiciosFact reads and writes esFacturacionServicios, not the
        /// esFacturacionServiciosFact field declared above. A value set here never reaches that
        /// field.
        /// </summary>
        public bool EsFacturacionServiciosFact
        {
            get
            {
                return esFacturacionServicios;
            }

            set
            {
                esFacturacionServicios = value;
            }
        }

        /// <summary>
        /// The getter and setter use strFormaPagoRecuperadaProformaFact, whose name carries an
        /// extra str prefix compared with the property.
        /// </summary>
        public string FormaPagoRecuperadaProformaFact
        {
            get
            {
                return strFormaPagoRecuperadaProformaFact;
            }

            set
            {
                strFormaPagoRecuperadaProformaFact = value;
            }
        }

        /// <summary>
        /// DtArticulosDes reads and writes dtArticulosDesc, not the dtArticulosDes field declared
        /// above. The two can point to different tables.
        /// </summary>
        public DataTable DtArticulosDes
        {
            get
            {
                return dtArticulosDesc;
            }

            set
            {
                dtArticulosDesc = value;
            }
        }

        /// <summary>
        /// Reads and writes sucursalPrecios, the branch whose price list the sale is priced with.
        /// </summary>
        public string StrSucursalPrecios
        {
            // The getter and setter use sucursalPrecios, not the strSucursalPrecios field declared
            // above. Setting this property leaves that field unchanged.
            get
            {
                return sucursalPrecios;
            }

            set
            {
                sucursalPrecios = value;
            }
        }

        /// <summary>
        /// Reads and writes incrementoConvCargada, not the decIncrementoConvCargada field declared
        /// above. The two can hold different values.
        /// </summary>
        public decimal DecIncrementoConvCargada
        {
            get
            {
                return incrementoConvCargada;
            }

            set
            {
                incrementoConvCargada = value;
            }
        }

        /// <summary>
        /// Reads and writes listaPreciosCargada, not the strlistaPreciosCargada field declared
        /// above.
        /// </summary>
        public string StrlistaPreciosCargada
        {
            get
            {
                return listaPreciosCargada;
            }

            set
            {
                listaPreciosCargada = value;
            }
        }

        /// <summary>
        /// Despite the txt prefix, this is the string strTxtDescuento and not a text box. Setting this
        /// property changes no control on the screen.
        /// </summary>
        public string TxtDescuento
        {
            get
            {
                return strTxtDescuento;
            }

            set
            {
                strTxtDescuento = value;
            }
        }

        /// <summary>
        /// Reads and writes dsProductosPfizer, not the dsProductosPfizerFact field declared above.
        /// Code that reads dsProductosPfizer will see the value set through this property.
        /// </summary>
        public DataSet DsProductosPfizerFact
        {
            get
            {
                return dsProductosPfizer;
            }

            set
            {
                dsProductosPfizer = value;
            }
        }

        /// <summary>
        /// Reads and writes esSecPublico, not the esSecPublicoFac field declared above. Any code
        /// that checks esSecPublico is affected by what callers set here.
        /// </summary>
        public bool EsSecPublicoFac
        {
            get
            {
                return esSecPublico;
            }

            set
            {
                esSecPublico = value;
            }
        }

        /// <summary>
        /// Reads and writes autorizacionSRI, not the autorizacionSRIFac field declared above.
        /// </summary>
        public string AutorizacionSRIFac
        {
            get
            {
                return autorizacionSRI;
            }

            set
            {
                autorizacionSRI = value;
            }
        }

        /// <summary>
        /// Reads and writes dtproformadet, not the dtproformadetFac field declared above. Both this
        /// property and code that uses dtproformadet directly share the same table reference.
        /// </summary>
        public DataTable DTproformadetFac
        {
            get
            {
                return dtproformadet;
            }

            set
            {
                dtproformadet = value;
            }
        }

        /// <summary>
        /// PorcentajeInicialProforma uses porcentajeProformaInicial, a separate value from
        /// porcentajeProformaDif behind valorPorcentajeProformaDif.
        /// </summary>
        public decimal PorcentajeInicialProforma
        {
            get
            {
                return porcentajeProformaInicial;
            }

            set
            {
                porcentajeProformaInicial = value;
            }
        }

        /// <summary>
        /// Read-only view of the discount distribution. It throws NullReferenceException if it is
        /// read before clsDistrDesc has been assigned, so callers must wait until that object
        /// exists.
        /// </summary>
        public decimal ClsSubtotalIva
        {
            get
            {
                // No value is cached on this form, so each read goes to clsDistrDesc and follows
                // that object's current state.
                return clsDistrDesc.SubtotalIva;
            }
        }

        /// <summary>
        /// Same precondition as ClsSubtotalIva: clsDistrDesc must already be assigned, or reading
        /// this throws.
        /// </summary>
        public decimal ClsSubtotalNoIva
        {
            get
            {
                return clsDistrDesc.SubtotalNoIva;
            }
        }

        public bool ProformaRecuperada
        {
            get
            {
                return proformaRecuperada;
            }

            set
            {
                proformaRecuperada = value;
            }
        }

        /// <summary>
        /// NumeroFactura reads and writes numFactura. It is separate from the private strFactura
        /// field.
        /// </summary>
        public string NumeroFactura
        {
            get
            {
                return numFactura;
            }

            set
            {
                numFactura = value;
            }
        }

        public string EstablecimientoSRI
        {
            get
            {
                return establecimientoSRI;
            }

            set
            {
                establecimientoSRI = value;
            }
        }

        /// <summary>
        /// SD_EsPedido is a plain flag with no side effects on the controls when set.
        /// </summary>
        public bool SD_EsPedido
        {
            get
            {
                return sd_esPedido;
            }

            set
            {
                sd_esPedido = value;
            }
        }

        /// <summary>
        /// Defaults to 0 through the field initializer below, so 0 is what callers see when no
        /// agreement id was set for the pro-forma.
        /// </summary>
        public int IdConvenioProforma { get => idConvenioProforma; set => idConvenioProforma = value; }

        /// <summary>
        /// The explicit = 0 gives the same value int fields start with anyway.
        /// </summary>
        private int idConvenioProforma = 0;
    }
}
