/*
 * Declares the controls of a Windows Forms payment-entry form: a tab control with pages for
 * withholdings, cheques, credit cards, agreements, corporate credit, credit notes and bonuses, a
 * grid of entered payments, and boxes for invoice total, amount handed over, change and cash due.
 * Every control is a private field except txtValorConv and txtValorCorporativo. The constructor
 * must finish before any control is read or changed. The handler methods use the standard sender
 * and event-argument signatures, so each can be attached to the matching control event. Dispose
 * releases the component container before the base form.
 */
using System;
using System.Windows.Forms;
using System.Threading;
using modControles;
using LogicaNegociosPV.Proxy;
using MedicacionFrecuente;
using IngresoKardex;

namespace FormasPago
{
    /// <summary>
    /// Clase que sirve para el ingreso de las formas de pago
    /// </summary>
    public partial class frmFormaPago : Form
    {
        #region Variables Globales
        private ctrButtonI btn_AceptarP;
        private Panel panel3;
        private Label lblMensaje;
        private GroupBox gbFormasPago;
        private TabControl tabFormasPago;
        private TabPage tabRetenciones;
        private Panel pRetenciones;
        private GroupBox groupBox2;
        private GroupBox groupBox3;
        private TextBox txtIvaServicio;
        private ctrLabel lblivaServicio;
        private TextBox txtServicioFuente;
        private ctrLabel lblfuenteServicio;
        private ctrLabel ctrLabel14;
        private GroupBox groupBox4;
        private TextBox txtIvaBien;
        private ctrLabel lblivaBien;
        private TextBox txtFuenteBien;
        private ctrLabel lblfuenteBien;
        private ctrLabel ctrLabel13;
        /// <summary>
        /// CheckBoxes do not exclude each other the way RadioButtons do, so chxExportador and
        /// chxNoExportador can both be checked, or both cleared, unless handler code enforces a
        /// choice.
        /// </summary>
        private CheckBox chxNoExportador;
        private CheckBox chxExportador;
        private ctrLabel ctrLabel10;
        private ctrLabel ctrLabel9;
        /// <summary>
        /// Like the exporter pair, chxFisica and chxElectronica are independent CheckBoxes, and
        /// both can hold Checked at once.
        /// </summary>
        private CheckBox chxFisica;
        private CheckBox chxElectronica;
        private ctrButtonI btnPagarRet;
        /// <summary>
        /// A DateTimePicker always holds a full DateTime in Value. It has no empty state unless
        /// ShowCheckBox is on and Checked is false, so code reading it gets a date even when the
        /// user changed nothing.
        /// </summary>
        private DateTimePicker dtAnioRet;
        private Label label4;
        private crtTextBox txtautorizacionret;
        private Label label3;
        private Label label10;
        /// <summary>
        /// SelectedIndex is -1 while nothing is chosen, and SelectedItem is then null, so code
        /// reading the withholding type has to handle that case.
        /// </summary>
        private ComboBox cboTipoRet;
        private crtTextBox txtNoRet;
        private Label label29;
        private crtTextBox txtNomRet;
        private crtTextBox txtValorRet;
        private Label label31;
        private Label label28;
        private crtTextBox txtRucRet;
        private Label label30;
        private DateTimePicker dtValidezRet;
        private Label label9;
        private TabPage tabCheques;
        private Panel pCheques;
        /// <summary>
        /// If rbtAutomatico and rbtManual share a container, checking one clears the other
        /// automatically, and CheckedChanged is raised on both.
        /// </summary>
        private RadioButton rbtAutomatico;
        private RadioButton rbtManual;
        private Panel pchequeaut;
        private ctrButtonI btnPagarChq;
        private Label label68;
        private crtTextBox txtaniocheque;
        private ComboBox cboTipoDoc;
        private ComboBox cboGenerocheque;
        private Label label72;
        private Label label7;
        private crtTextBox txtNomChq;
        private crtTextBox txtValorChq;
        private crtTextBox txtRucChq;
        private Label label13;
        private Label label11;
        private crtTextBox txtNoChq;
        private crtTextBox txtcuentaChq;
        private Label label14;
        private Label label18;
        private ComboBox cboBancoChq;
        private crtTextBox txtAutorizacionChq;
        private Label label15;
        private Label label17;
        private Label label16;
        private crtTextBox txtTelefonoChq;
        private TabPage tabtarcredito;
        private Panel pTarjetas;
        private Label label44;
        private crtTextBox txtCodAutorizacion;
        private GroupBox groupBox1;
        private Label lblSD_Seguridad;
        private TextBox txt_SDSeguridad;
        private ctrButtonI btnPagarTar;
        private Label lblminimotarjeta;
        private Label label70;
        private Label lbliva;
        private Label label71;
        private Label lblbase12;
        private Label label69;
        private Label lblbase0;
        private Label label67;
        private Label label2;
        private ComboBox cboBancoTar;
        private Label label21;
        private Label label66;
        private TextBox txtTarjetaManual;
        private ComboBox cboTarjeta;
        private crtTextBox txtTelefonoTar;
        private ComboBox cboTarAutomatico;
        private Label label22;
        private Label label20;
        private Label label1;
        private crtTextBox txtNoVoucher;
        private DateTimePicker dtValidezTar;
        private ComboBox cboplazo;
        private crtTextBox txtAutorizacionTar;
        private Label label25;
        private Label label19;
        private ComboBox cbotipocredito;
        private Label label23;
        private crtTextBox txtLoteTar;
        private CheckBox chVoucherManual;
        private Label label26;
        private Label label24;
        private TextBox txtNoTarjeta;
        private crtTextBox txtvalortarjeta;
        private TabPage tabConvenio;
        private Panel pConvenio;
        private Label lblmsgcorporatvo;
        private ctrButtonI btnpedirautorizacion;
        private ComboBox cmbPlazo;
        private Label lblPlazo;
        private ctrButtonI btnPagarCon;
        private Label label39;
        private ComboBox cboConvenios;
        private Label label38;
        private crtTextBox txtDscAdicional;
        private Label label37;
        private crtTextBox txtRecargo;
        private Label label36;
        private crtTextBox txtAutConvenio;
        private Label label35;
        private crtTextBox txtCopago;
        private Label label33;
        private crtTextBox txtDeducible;
        private Label label32;
        /// <summary>
        /// Public, unlike the other controls, so code outside this form can read or set the
        /// agreement amount directly. Making it private would break any such caller at compile
        /// time.
        /// </summary>
        public crtTextBox txtValorConv;
        private Label lblCredito;
        private crtTextBox txtAutMatriz;
        private TabPage tabCorporativo;
        private Panel pCorporativo;
        private ComboBox cmbPlazoC;
        private Label lblPlazoC;
        private ctrButtonI btnPagarCorporativo;
        private ComboBox cboCorporativo;
        private Label label58;
        private crtTextBox txtRecargoCorp;
        /// <summary>
        /// Public for the same reason as txtValorConv: the corporate credit amount is reachable
        /// from outside the form.
        /// </summary>
        public crtTextBox txtValorCorporativo;
        private crtTextBox txtAutCredito;
        private Label label59;
        private crtTextBox txtAutMatrizCorp;
        private Label label60;
        private Label label65;
        private crtTextBox txtDscAdicionalCorp;
        private Label label64;
        private Label label61;
        private Label label63;
        private crtTextBox txtCopagoCorp;
        private Label label62;
        private crtTextBox txtDeducibleCorp;
        private TabPage TabMonto;
        private Label label12;
        private Panel panel4;
        private crtTextBox txtUsadoEfectivo;
        private crtTextBox txtSaldoEfectivo;
        private crtTextBox txtCupoEfectivo;
        private Label label74;
        private Label label75;
        private Label label76;
        private Label label34;
        private Panel pcredito;
        private crtTextBox txtUsado;
        private crtTextBox txtSobregiro;
        private crtTextBox txtSaldo;
        private crtTextBox txtCupo;
        private Label label40;
        private Label label41;
        private Label label42;
        private Label label43;
        private TabPage tabNotasCredito;
        private Panel pNotasCredito;
        private ctrButtonI btnPagarNC;
        private ctrButtonI btnNuevo;
        private ctrButtonI btnBuscarNC;
        private TextBox txtValorPAgado;
        private TextBox txtFexhaNCR;
        private TextBox txtNotaCredito;
        private Label label49;
        private Label label45;
        private Label label46;
        private TextBox txtSaldoaPagarNC;
        private Label label47;
        private Label label48;
        private TextBox txtValorPagar;
        private TabPage tabBonos;
        private Panel pBonos;
        private ctrButtonI btnPagarBono;
        private ctrButtonI btnNuevoBono;
        private Label label57;
        private TextBox txtValorBonoPagar;
        private TextBox txtManejaSaldoBono;
        private TextBox txtFechaHastaBono;
        private TextBox txtFechaDesdeBono;
        private Label label55;
        private TextBox txtCodBono;
        private Label label50;
        private Label label51;
        private Label label52;
        private TextBox txtNombreBono;
        private TextBox txtSaldoBono;
        private Label label56;
        private Label label53;
        private Label label54;
        private TextBox txtValorBono;
        private Panel panel2;
        private Label label5;
        private crtTextBox txtTotalFactura;
        private Panel panel1;
        private crtTextBox txtEfectivo;
        private Label label27;
        private CheckBox chbRetencion;
        private crtTextBox txtVuelto;
        private crtTextBox txtPago;
        private Label label6;
        private Label label8;
        private GroupBox gbPagos;
        /// <summary>
        /// With AllowUserToAddRows true, Rows.Count includes the blank new-row placeholder, so the
        /// count of real payments is one less than Rows.Count.
        /// </summary>
        private DataGridView dgFormasPago;
        private DataGridViewTextBoxColumn forma_pago;
        private DataGridViewTextBoxColumn valor_pagado;
        private DataGridViewTextBoxColumn gvTab;
        private DataGridViewTextBoxColumn gvdatos;
        private ctrButtonI ctrButtonI5;
        private ctrButtonI ctrButtonI15;
        private ctrButtonI btn1;
        private ctrButtonI btn2;
        private ctrButtonI ctrButtonI3;
        private ctrButtonI ctrButtonI1;
        private ctrButtonI ctrButtonI6;
        private ctrButtonI btn3;
        /// <summary>
        /// SetError with a non-empty text shows a blinking icon beside a control. Calling it again
        /// with an empty string removes the icon.
        /// </summary>
        private ErrorProvider error;
        /// <summary>
        /// SetToolTip attaches a text to one control, and it appears when the pointer rests on that
        /// control.
        /// </summary>
        private ToolTip ttpMsg;
        /// <summary>
        /// Fully qualified because both System.Threading and System.Windows.Forms are imported and
        /// each defines a Timer type, so an unqualified Timer would not compile. This Windows Forms
        /// timer raises Tick on the UI thread, so its handler can touch the form's controls
        /// directly.
        /// </summary>
        private System.Windows.Forms.Timer timerTarjeta;
        /// <summary>
        /// Stays null until something assigns it, which is why Dispose checks for null before
        /// disposing it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        #endregion


        #region Inicios
        /// <summary>
        /// Parameterless, so the form can be created with new frmFormaPago() and then shown with
        /// Show or ShowDialog.
        /// </summary>
        public frmFormaPago()
        {
            // Creates and lays out every control declared above. Any code that reads or changes a
            // control must run after this call, or it will find the field still null.
            InitializeComponent();
        }
        #endregion

        #region Eventos Botones del formulario

        #endregion
        #region Funciones Generales y de Forma
        #endregion

        #region Valores de Retenciones
        #endregion

        #region Eventos Pagos Efectivos--Cheques
        #endregion

        #region Eventos Pagos Tarjetas de Crédito
        #endregion

        #region Eventos Pagos de Convenios
        #endregion

        #region Eventos Pagos de Corporativo
        #endregion

        #region Eventos Pagos Notas de Crédito
        #endregion

        #region Eventos Pagos de Bonos
        #endregion

        #region Funciones Generales de Tipo de Pago
        #endregion

        /// <summary>
        /// Load fires once, after the constructor and before the form is first shown, so every
        /// control already exists when this runs.
        /// </summary>
        private void frmFormasPago_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// FormClosed fires after the form has closed and cannot stop it. Cancelling a close has to
        /// be done in FormClosing.
        /// </summary>
        private void frmFormasPago_FormClosed(object sender, FormClosedEventArgs e)
        {
        }

        /// <summary>
        /// The form gets KeyDown before the focused control only when KeyPreview is true. Otherwise
        /// the focused control receives the key first.
        /// </summary>
        private void frmFormasPago_KeyDown(object sender, KeyEventArgs e)
        { 
        }
        #region Propiedades

        #endregion

        #region Funciones Generales de Tipo de Pago

        #endregion
        #region Eventos Pas Bonos
        /// <summary>
        /// LostFocus fires whenever keyboard focus leaves the box, including when another window is
        /// activated, not only when the cashier tabs to another control.
        /// </summary>
        private void txtValorConv_lostFocus(object sender, EventArgs e)
        {
        }

        #endregion

        /// <summary>
        /// Fires on every keystroke and on every assignment to txtValorConv.Text. Code that clears
        /// the box therefore also runs this handler with an empty string, and parsing that text as
        /// a number would throw.
        /// </summary>
        private void txtValorConv_TextChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Same firing rule as txtValorConv_TextChanged: clearing txtValorCorporativo from code
        /// raises this with empty text.
        /// </summary>
        private void txtValorCorporativo_TextChanged(object sender, EventArgs e)
        {
        }
        #region Propiedades Forma Pago


        #endregion

        /// <summary>
        /// Fires when the cashier switches payment tabs and also when SelectedIndex or SelectedTab
        /// is set from code.
        /// </summary>
        private void tabFormasPago_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Text pasted into the box raises TextChanged without any KeyPress event. Of the two
        /// handlers, only this one sees every change to the text.
        /// </summary>
        private void txtRucRet_TextChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// KeyChar holds the typed character, and control keys such as Backspace also arrive here
        /// as characters ('\b'). A digit-only filter must let them through or the cashier cannot
        /// delete.
        /// </summary>
        private void txtRucRet_KeyPress(object sender, KeyPressEventArgs e)
        {
        }

        /// <summary>
        /// Raised both when the button becomes checked and when it is cleared. Code meant to run
        /// once per selection must test rbtAutomatico.Checked first.
        /// </summary>
        private void rbtAutomatico_CheckedChanged(object sender, EventArgs e)
        {

        }

        private void rbtAutomatico_KeyDown(object sender, KeyEventArgs e)
        {
        }

        /// <summary>
        /// When one click moves the check from rbtAutomatico to rbtManual, this handler and
        /// rbtAutomatico_CheckedChanged both run, one for each button.
        /// </summary>
        private void rbtManual_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void rbtManual_KeyDown(object sender, KeyEventArgs e)
        {
        }

        /// <summary>
        /// Also fires when SelectedIndex is set from code and when a DataSource is bound.
        /// SelectedIndex can be -1 here.
        /// </summary>
        private void cboTipoDoc_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Pasted text and text assigned from code skip KeyPress, so a filter here limits only
        /// typed characters.
        /// </summary>
        private void txtaniocheque_KeyPress(object sender, KeyPressEventArgs e)
        {
        }

        private void txtvalortarjeta_KeyPress(object sender, KeyPressEventArgs e)
        {
        }

        /// <summary>
        /// Fires once per typed character. A card reader that types a whole track therefore raises
        /// this once for each character it sends.
        /// </summary>
        private void txtNoTarjeta_KeyPress(object sender, KeyPressEventArgs e)
        {
        }

        /// <summary>
        /// Raised only when the Multiline property of the card number box changes, not when text is
        /// typed into it.
        /// </summary>
        private void txtNoTarjeta_MultilineChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Raised for both checking and clearing. The current state has to be read from
        /// chVoucherManual.Checked.
        /// </summary>
        private void chVoucherManual_CheckedChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Like every ComboBox SelectedIndexChanged, this runs when the bank list is bound or reset
        /// from code, not only on a user choice.
        /// </summary>
        private void cboBancoTar_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        private void cboTarjeta_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Changing the credit type from code raises this handler too, so resetting cbotipocredito
        /// inside cboTarjeta_SelectedIndexChanged would chain the two handlers.
        /// </summary>
        private void cbotipocredito_SelectedIndexChanged(object sender, EventArgs e)
        {
          
        }

        private void cboplazo_SelectedIndexChanged(object sender, EventArgs e)
        {
        } 

        /// <summary>
        /// KeyUp fires after the character has been inserted, so txtNoVoucher.Text already includes
        /// the key just released. KeyDown and KeyPress see the text before the change.
        /// </summary>
        private void txtNoVoucher_KeyUp(object sender, KeyEventArgs e)
        {
          }
 
        /// <summary>
        /// Raised when an agreement is picked and also whenever cboConvenios.SelectedIndex or its
        /// DataSource is set from code.
        /// </summary>
        private void cboConvenios_SelectedIndexChanged(object sender, EventArgs e)
        {
        }
        
        private void cboCorporativo_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Setting e.Handled to true drops the typed character before it reaches the credit note
        /// box.
        /// </summary>
        private void txtNotaCredito_KeyPress(object sender, KeyPressEventArgs e)
        {
        }

        private void txtCodBono_KeyPress(object sender, KeyPressEventArgs e)
        {
        }

        /// <summary>
        /// In a DataGridView with AllowUserToDeleteRows true, the Delete key removes the selected
        /// rows and raises UserDeletingRow once for each.
        /// </summary>
        private void dgFormasPago_KeyDown(object sender, KeyEventArgs e)
        {
        }

        /// <summary>
        /// KeyUp arrives after the grid has already acted on the key, for example after a deleted
        /// row is gone or the selection has moved.
        /// </summary>
        private void dgFormasPago_KeyUp(object sender, KeyEventArgs e)
        {
        }

        /// <summary>
        /// Raised before the grid removes a row the user deleted. Setting e.Cancel to true keeps
        /// the row and its payment in the list.
        /// </summary>
        private void dgFormasPago_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
        {

        }

        /// <summary>
        /// Raised for both checking and clearing the withholding box. Chosing behaviour from
        /// chbRetencion.Checked keeps both directions correct.
        /// </summary>
        private void chbRetencion_CheckedChanged(object sender, EventArgs e)
        {
        }



        /// <summary>
        /// Click fires on mouse clicks only. Tabbing into the box does not raise it, so work done
        /// here is skipped for keyboard-only cashiers.
        /// </summary>
        private void txtPago_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Setting e.Handled to true here drops the typed character before it reaches the box. This
        /// is the point where input can be limited to allowed characters.
        /// </summary>
        private void txtPago_KeyPress(object sender, KeyPressEventArgs e)
        {
        }

        /// <summary>
        /// TextChanged fires on every keystroke and also on any assignment to txtPago.Text from
        /// code. A handler that writes to this box, or to a box whose handler writes back here,
        /// re-enters it.
        /// </summary>
        private void txtPago_TextChanged(object sender, EventArgs e)
        {
        }

        #region Eventos Pagos de Retenciones

        #endregion

     
        #region Pago Retenciones
        /// <summary>
        /// KeyEventArgs gives KeyCode for testing Enter or Tab. Setting e.SuppressKeyPress also
        /// stops the KeyPress and the character that would follow.
        /// </summary>
        private void txtValorRet_KeyDown(object sender, KeyEventArgs e)
        {
        }

        private void txtNoRet_KeyDown(object sender, KeyEventArgs e)
        {
        }

        /// <summary>
        /// On a DateTimePicker, the arrow keys change the selected part of the date, so KeyDown
        /// sees them even though the value is changing.
        /// </summary>
        private void dtValidezRet_KeyDown(object sender, KeyEventArgs e)
        {
        }

        private void txtRucRet_KeyDown(object sender, KeyEventArgs e)
        {
        }

        private void txtNomRet_KeyDown(object sender, KeyEventArgs e)
        {
        }

        private void txtautorizacionret_KeyDown(object sender, KeyEventArgs e)
        {
        }

        /// <summary>
        /// Arrow keys on a closed ComboBox change its selection, so KeyDown here can precede a
        /// SelectedIndexChanged on cboTipoRet.
        /// </summary>
        private void cboTipoRet_KeyDown(object sender, KeyEventArgs e)
        {
 
        }

        private void dtAnioRet_KeyDown(object sender, KeyEventArgs e)
        {
        }
        #endregion

        #region Pagos Tarjetas de Crédito
        /// <summary>
        /// KeyDown fires before the character is added, so txtvalortarjeta.Text here does not yet
        /// include the key being pressed.
        /// </summary>
        private void txtvalortarjeta_KeyDown(object sender, KeyEventArgs e)
        {
        }

        private void txtCodAutorizacion_KeyDown(object sender, KeyEventArgs e)
        {
            
        }

        /// <summary>
        /// Space toggles a focused CheckBox. This KeyDown runs before
        /// chVoucherManual_CheckedChanged for that key.
        /// </summary>
        private void chVoucherManual_KeyDown(object sender, KeyEventArgs e)
        {
      
        }

        private void cboBancoTar_KeyDown(object sender, KeyEventArgs e)
        {
        }

        private void cboTarjeta_KeyDown(object sender, KeyEventArgs e)
        {
        }

        private void cbotipocredito_KeyDown(object sender, KeyEventArgs e)
        {
        }

        private void cboplazo_KeyDown(object sender, KeyEventArgs e)
        {
        }

        private void txtTarjetaManual_KeyDown(object sender, KeyEventArgs e)
        {
        }

        private void txtNoVoucher_KeyDown(object sender, KeyEventArgs e)
        {
        }

        private void txtLoteTar_KeyDown(object sender, KeyEventArgs e)
        {
        }

        private void txtAutorizacionTar_KeyDown(object sender, KeyEventArgs e)
        {
        }

        private void dtValidezTar_KeyDown(object sender, KeyEventArgs e)
        {
        }

        private void txtTelefonoTar_KeyDown(object sender, KeyEventArgs e)
        {
        }
        #endregion

        #region Pago de Convenios
        /// <summary>
        /// Arrow keys change the selection of a closed ComboBox, so pressing one raises this and
        /// then cboConvenios_SelectedIndexChanged.
        /// </summary>
        private void cboConvenios_KeyDown(object sender, KeyEventArgs e)
        {
        }

        private void txtValorConv_KeyDown(object sender, KeyEventArgs e)
        {
        }

        private void txtAutMatriz_KeyDown(object sender, KeyEventArgs e)
        {
        }

        private void txtDeducible_KeyDown(object sender, KeyEventArgs e)
        {
        }

        private void txtAutConvenio_KeyDown(object sender, KeyEventArgs e)
        {
        }

        private void txtCopago_KeyDown(object sender, KeyEventArgs e)
        {
        }

        private void txtRecargo_KeyDown(object sender, KeyEventArgs e)
        {
        }

        private void txtDscAdicional_KeyDown(object sender, KeyEventArgs e)
        {
        }
        #endregion

        #region Pago Corporativo
        /// <summary>
        /// Same key order as cboConvenios_KeyDown: an arrow key here is followed by
        /// cboCorporativo_SelectedIndexChanged.
        /// </summary>
        private void cboCorporativo_KeyDown(object sender, KeyEventArgs e)
        {
        }

        private void txtValorCorporativo_KeyDown(object sender, KeyEventArgs e)
        {
        }

        private void txtAutMatrizCorp_KeyDown(object sender, KeyEventArgs e)
        {
        }

        private void txtDeducibleCorp_KeyDown(object sender, KeyEventArgs e)
        {
        }

        private void txtAutCredito_KeyDown(object sender, KeyEventArgs e)
        {
        }

        private void txtCopagoCorp_KeyDown(object sender, KeyEventArgs e)
        {
        }

        private void txtRecargoCorp_KeyDown(object sender, KeyEventArgs e)
        {
        }

        private void txtDscAdicionalCorp_KeyDown(object sender, KeyEventArgs e)
        {
        }
        #endregion

        #region Pago Notas de Credito
        /// <summary>
        /// Runs before txtNotaCredito_KeyPress for the same key. Setting e.SuppressKeyPress here
        /// means that handler never sees it.
        /// </summary>
        private void txtNotaCredito_KeyDown(object sender, KeyEventArgs e)
        {
        }

        private void txtValorPagar_KeyDown(object sender, KeyEventArgs e)
        {
        }

        private void txtValorPAgado_KeyDown(object sender, KeyEventArgs e)
        {
        }

        private void txtSaldoaPagarNC_KeyDown(object sender, KeyEventArgs e)
        {
        }

        private void txtFexhaNCR_KeyDown(object sender, KeyEventArgs e)
        {
        }
        #endregion

        #region Pago Bonos
        /// <summary>
        /// Runs before txtCodBono_KeyPress for the same key. Setting e.SuppressKeyPress here means
        /// that handler never sees it.
        /// </summary>
        private void txtCodBono_KeyDown(object sender, KeyEventArgs e)
        {
        }

        private void txtValorBonoPagar_KeyDown(object sender, KeyEventArgs e)
        {
        }

        private void txtNombreBono_KeyDown(object sender, KeyEventArgs e)
        {
        }

        private void txtValorBono_KeyDown(object sender, KeyEventArgs e)
        {
        }

        private void txtFechaDesdeBono_KeyDown(object sender, KeyEventArgs e)
        {
        }

        private void txtManejaSaldoBono_KeyDown(object sender, KeyEventArgs e)
        {
        }

        private void txtFechaHastaBono_KeyDown(object sender, KeyEventArgs e)
        {
        }

        private void txtSaldoBono_KeyDown(object sender, KeyEventArgs e)
        {
        }
        #endregion

        #region Eventos Pas Bonos

        /// <summary>
        /// Raised on every edit and every assignment to txtValorChq.Text, including clearing it, so
        /// the text may be empty or only partly typed, such as "12.".
        /// </summary>
        private void txtValorChq_TextChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Raised while the card amount is being typed, so text such as "," or "10," can reach this
        /// handler before the value is complete.
        /// </summary>
        private void txtvalortarjeta_TextChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Assigning txtValorPagar.Text from another handler re-enters this one. Writing back to a
        /// box that triggers that handler would loop.
        /// </summary>
        private void txtValorPagar_TextChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Fires on each change to the bonus value box, including assignments from code, so it can
        /// run with an empty string.
        /// </summary>
        private void txtValorBono_TextChanged(object sender, EventArgs e)
        {
        }
        #endregion

        /// <summary>
        /// KeyDown gives the key before it is added to txt_SDSeguridad. PasswordChar, if set, masks
        /// only the display, not Text.
        /// </summary>
        private void txt_SDSeguridad_KeyDown(object sender, KeyEventArgs e)
        {
        }

        /// <summary>
        /// Setting e.Handled to true rejects the typed character. Pasted text does not pass through
        /// this handler.
        /// </summary>
        private void txtTarjetaManual_KeyPress(object sender, KeyPressEventArgs e)
        {
        }

        /// <summary>
        /// Click also fires when the button has focus and Space or Enter is pressed, and when it is
        /// the form's AcceptButton and Enter is pressed.
        /// </summary>
        private void btnpedirautorizacion_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Assigning chxFisica.Checked from here raises chxFisica_CheckedChanged if it is attached.
        /// Two handlers that clear each other run once more per change but stop when the value no
        /// longer changes.
        /// </summary>
        private void chxElectronica_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void chxFisica_CheckedChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Overrides the Form dispose pattern so the container's components are released together
        /// with the form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // When disposing is false, the call comes from the finalizer, where other managed
            // objects may already have been finalized. So the container is only touched on an
            // explicit Dispose, and only if it was ever assigned.
            if (disposing && components != null)
            {
                // Container.Dispose disposes each component it holds and empties the container, so
                // the components registered with it are released here along with the form.
                components.Dispose();
            }
            // Runs on every path, including when components is null, so the base Form always
            // releases its window handle and child controls. It comes after the container so owned
            // components go first.
            base.Dispose(disposing);
        }
    }
}
