namespace FormasPago
{
    public partial class frmFormasPago : System.Windows.Forms.Form
    {
        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmFormasPago));
            this.panel3 = new System.Windows.Forms.Panel();
            this.lblMensaje = new System.Windows.Forms.Label();
            this.gbFormasPago = new System.Windows.Forms.GroupBox();
            this.tabFormasPago = new System.Windows.Forms.TabControl();
            this.tabRetenciones = new System.Windows.Forms.TabPage();
            this.pRetenciones = new System.Windows.Forms.Panel();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.txtIvaServicio = new System.Windows.Forms.TextBox();
            this.lblivaServicio = new modControles.ctrLabel(this.components);
            this.txtServicioFuente = new System.Windows.Forms.TextBox();
            this.lblfuenteServicio = new modControles.ctrLabel(this.components);
            this.ctrLabel14 = new modControles.ctrLabel(this.components);
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.txtIvaBien = new System.Windows.Forms.TextBox();
            this.lblivaBien = new modControles.ctrLabel(this.components);
            this.txtFuenteBien = new System.Windows.Forms.TextBox();
            this.lblfuenteBien = new modControles.ctrLabel(this.components);
            this.ctrLabel13 = new modControles.ctrLabel(this.components);
            this.chxNoExportador = new System.Windows.Forms.CheckBox();
            this.chxExportador = new System.Windows.Forms.CheckBox();
            this.ctrLabel10 = new modControles.ctrLabel(this.components);
            this.ctrLabel9 = new modControles.ctrLabel(this.components);
            this.chxFisica = new System.Windows.Forms.CheckBox();
            this.chxElectronica = new System.Windows.Forms.CheckBox();
            this.btnPagarRet = new modControles.ctrButtonI(this.components);
            this.dtAnioRet = new System.Windows.Forms.DateTimePicker();
            this.label4 = new System.Windows.Forms.Label();
            this.txtautorizacionret = new modControles.crtTextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.cboTipoRet = new System.Windows.Forms.ComboBox();
            this.txtNoRet = new modControles.crtTextBox();
            this.label29 = new System.Windows.Forms.Label();
            this.txtNomRet = new modControles.crtTextBox();
            this.txtValorRet = new modControles.crtTextBox();
            this.label31 = new System.Windows.Forms.Label();
            this.label28 = new System.Windows.Forms.Label();
            this.txtRucRet = new modControles.crtTextBox();
            this.label30 = new System.Windows.Forms.Label();
            this.dtValidezRet = new System.Windows.Forms.DateTimePicker();
            this.label9 = new System.Windows.Forms.Label();
            this.tabCheques = new System.Windows.Forms.TabPage();
            this.pCheques = new System.Windows.Forms.Panel();
            this.rbtAutomatico = new System.Windows.Forms.RadioButton();
            this.rbtManual = new System.Windows.Forms.RadioButton();
            this.pchequeaut = new System.Windows.Forms.Panel();
            this.btnPagarChq = new modControles.ctrButtonI(this.components);
            this.label68 = new System.Windows.Forms.Label();
            this.txtaniocheque = new modControles.crtTextBox();
            this.cboTipoDoc = new System.Windows.Forms.ComboBox();
            this.cboGenerocheque = new System.Windows.Forms.ComboBox();
            this.label72 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.txtNomChq = new modControles.crtTextBox();
            this.txtValorChq = new modControles.crtTextBox();
            this.txtRucChq = new modControles.crtTextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.txtNoChq = new modControles.crtTextBox();
            this.txtcuentaChq = new modControles.crtTextBox();
            this.label14 = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.cboBancoChq = new System.Windows.Forms.ComboBox();
            this.txtAutorizacionChq = new modControles.crtTextBox();
            this.label15 = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.txtTelefonoChq = new modControles.crtTextBox();
            this.tabtarcredito = new System.Windows.Forms.TabPage();
            this.pTarjetas = new System.Windows.Forms.Panel();
            this.label44 = new System.Windows.Forms.Label();
            this.txtCodAutorizacion = new modControles.crtTextBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.lblSD_Seguridad = new System.Windows.Forms.Label();
            this.txt_SDSeguridad = new System.Windows.Forms.TextBox();
            this.btnPagarTar = new modControles.ctrButtonI(this.components);
            this.lblminimotarjeta = new System.Windows.Forms.Label();
            this.label70 = new System.Windows.Forms.Label();
            this.lbliva = new System.Windows.Forms.Label();
            this.label71 = new System.Windows.Forms.Label();
            this.lblbase12 = new System.Windows.Forms.Label();
            this.label69 = new System.Windows.Forms.Label();
            this.lblbase0 = new System.Windows.Forms.Label();
            this.label67 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.cboBancoTar = new System.Windows.Forms.ComboBox();
            this.label21 = new System.Windows.Forms.Label();
            this.label66 = new System.Windows.Forms.Label();
            this.txtTarjetaManual = new System.Windows.Forms.TextBox();
            this.cboTarjeta = new System.Windows.Forms.ComboBox();
            this.txtTelefonoTar = new modControles.crtTextBox();
            this.cboTarAutomatico = new System.Windows.Forms.ComboBox();
            this.label22 = new System.Windows.Forms.Label();
            this.label20 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.txtNoVoucher = new modControles.crtTextBox();
            this.dtValidezTar = new System.Windows.Forms.DateTimePicker();
            this.cboplazo = new System.Windows.Forms.ComboBox();
            this.txtAutorizacionTar = new modControles.crtTextBox();
            this.label25 = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.cbotipocredito = new System.Windows.Forms.ComboBox();
            this.label23 = new System.Windows.Forms.Label();
            this.txtLoteTar = new modControles.crtTextBox();
            this.chVoucherManual = new System.Windows.Forms.CheckBox();
            this.label26 = new System.Windows.Forms.Label();
            this.label24 = new System.Windows.Forms.Label();
            this.txtNoTarjeta = new System.Windows.Forms.TextBox();
            this.txtvalortarjeta = new modControles.crtTextBox();
            this.tabConvenio = new System.Windows.Forms.TabPage();
            this.pConvenio = new System.Windows.Forms.Panel();
            this.lblmsgcorporatvo = new System.Windows.Forms.Label();
            this.btnpedirautorizacion = new modControles.ctrButtonI(this.components);
            this.cmbPlazo = new System.Windows.Forms.ComboBox();
            this.lblPlazo = new System.Windows.Forms.Label();
            this.btnPagarCon = new modControles.ctrButtonI(this.components);
            this.label39 = new System.Windows.Forms.Label();
            this.cboConvenios = new System.Windows.Forms.ComboBox();
            this.label38 = new System.Windows.Forms.Label();
            this.txtDscAdicional = new modControles.crtTextBox();
            this.label37 = new System.Windows.Forms.Label();
            this.txtRecargo = new modControles.crtTextBox();
            this.label36 = new System.Windows.Forms.Label();
            this.txtAutConvenio = new modControles.crtTextBox();
            this.label35 = new System.Windows.Forms.Label();
            this.txtCopago = new modControles.crtTextBox();
            this.label33 = new System.Windows.Forms.Label();
            this.txtDeducible = new modControles.crtTextBox();
            this.label32 = new System.Windows.Forms.Label();
            this.txtValorConv = new modControles.crtTextBox();
            this.lblCredito = new System.Windows.Forms.Label();
            this.txtAutMatriz = new modControles.crtTextBox();
            this.tabCorporativo = new System.Windows.Forms.TabPage();
            this.pCorporativo = new System.Windows.Forms.Panel();
            this.cmbPlazoC = new System.Windows.Forms.ComboBox();
            this.lblPlazoC = new System.Windows.Forms.Label();
            this.btnPagarCorporativo = new modControles.ctrButtonI(this.components);
            this.cboCorporativo = new System.Windows.Forms.ComboBox();
            this.label58 = new System.Windows.Forms.Label();
            this.txtRecargoCorp = new modControles.crtTextBox();
            this.txtValorCorporativo = new modControles.crtTextBox();
            this.txtAutCredito = new modControles.crtTextBox();
            this.label59 = new System.Windows.Forms.Label();
            this.txtAutMatrizCorp = new modControles.crtTextBox();
            this.label60 = new System.Windows.Forms.Label();
            this.label65 = new System.Windows.Forms.Label();
            this.txtDscAdicionalCorp = new modControles.crtTextBox();
            this.label64 = new System.Windows.Forms.Label();
            this.label61 = new System.Windows.Forms.Label();
            this.label63 = new System.Windows.Forms.Label();
            this.txtCopagoCorp = new modControles.crtTextBox();
            this.label62 = new System.Windows.Forms.Label();
            this.txtDeducibleCorp = new modControles.crtTextBox();
            this.TabMonto = new System.Windows.Forms.TabPage();
            this.label12 = new System.Windows.Forms.Label();
            this.panel4 = new System.Windows.Forms.Panel();
            this.txtUsadoEfectivo = new modControles.crtTextBox();
            this.txtSaldoEfectivo = new modControles.crtTextBox();
            this.txtCupoEfectivo = new modControles.crtTextBox();
            this.label74 = new System.Windows.Forms.Label();
            this.label75 = new System.Windows.Forms.Label();
            this.label76 = new System.Windows.Forms.Label();
            this.label34 = new System.Windows.Forms.Label();
            this.pcredito = new System.Windows.Forms.Panel();
            this.txtUsado = new modControles.crtTextBox();
            this.txtSobregiro = new modControles.crtTextBox();
            this.txtSaldo = new modControles.crtTextBox();
            this.txtCupo = new modControles.crtTextBox();
            this.label40 = new System.Windows.Forms.Label();
            this.label41 = new System.Windows.Forms.Label();
            this.label42 = new System.Windows.Forms.Label();
            this.label43 = new System.Windows.Forms.Label();
            this.tabNotasCredito = new System.Windows.Forms.TabPage();
            this.pNotasCredito = new System.Windows.Forms.Panel();
            this.btnPagarNC = new modControles.ctrButtonI(this.components);
            this.btnNuevo = new modControles.ctrButtonI(this.components);
            this.btnBuscarNC = new modControles.ctrButtonI(this.components);
            this.txtValorPAgado = new System.Windows.Forms.TextBox();
            this.txtFexhaNCR = new System.Windows.Forms.TextBox();
            this.txtNotaCredito = new System.Windows.Forms.TextBox();
            this.label49 = new System.Windows.Forms.Label();
            this.label45 = new System.Windows.Forms.Label();
            this.label46 = new System.Windows.Forms.Label();
            this.txtSaldoaPagarNC = new System.Windows.Forms.TextBox();
            this.label47 = new System.Windows.Forms.Label();
            this.label48 = new System.Windows.Forms.Label();
            this.txtValorPagar = new System.Windows.Forms.TextBox();
            this.tabBonos = new System.Windows.Forms.TabPage();
            this.pBonos = new System.Windows.Forms.Panel();
            this.btnPagarBono = new modControles.ctrButtonI(this.components);
            this.btnNuevoBono = new modControles.ctrButtonI(this.components);
            this.label57 = new System.Windows.Forms.Label();
            this.txtValorBonoPagar = new System.Windows.Forms.TextBox();
            this.txtManejaSaldoBono = new System.Windows.Forms.TextBox();
            this.txtFechaHastaBono = new System.Windows.Forms.TextBox();
            this.txtFechaDesdeBono = new System.Windows.Forms.TextBox();
            this.label55 = new System.Windows.Forms.Label();
            this.txtCodBono = new System.Windows.Forms.TextBox();
            this.label50 = new System.Windows.Forms.Label();
            this.label51 = new System.Windows.Forms.Label();
            this.label52 = new System.Windows.Forms.Label();
            this.txtNombreBono = new System.Windows.Forms.TextBox();
            this.txtSaldoBono = new System.Windows.Forms.TextBox();
            this.label56 = new System.Windows.Forms.Label();
            this.label53 = new System.Windows.Forms.Label();
            this.label54 = new System.Windows.Forms.Label();
            this.txtValorBono = new System.Windows.Forms.TextBox();
            this.panel2 = new System.Windows.Forms.Panel();
            this.label5 = new System.Windows.Forms.Label();
            this.txtTotalFactura = new modControles.crtTextBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.txtEfectivo = new modControles.crtTextBox();
            this.label27 = new System.Windows.Forms.Label();
            this.chbRetencion = new System.Windows.Forms.CheckBox();
            this.txtVuelto = new modControles.crtTextBox();
            this.txtPago = new modControles.crtTextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.gbPagos = new System.Windows.Forms.GroupBox();
            this.dgFormasPago = new System.Windows.Forms.DataGridView();
            this.forma_pago = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.valor_pagado = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.gvTab = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.gvdatos = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.error = new System.Windows.Forms.ErrorProvider(this.components);
            this.ttpMsg = new System.Windows.Forms.ToolTip(this.components);
            this.timerTarjeta = new System.Windows.Forms.Timer(this.components);
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btn_AceptarP = new modControles.ctrButtonI(this.components);
            this.ctrButtonI5 = new modControles.ctrButtonI(this.components);
            this.ctrButtonI15 = new modControles.ctrButtonI(this.components);
            this.ctrButtonI6 = new modControles.ctrButtonI(this.components);
            this.btn1 = new modControles.ctrButtonI(this.components);
            this.btn2 = new modControles.ctrButtonI(this.components);
            this.ctrButtonI3 = new modControles.ctrButtonI(this.components);
            this.btn3 = new modControles.ctrButtonI(this.components);
            this.ctrButtonI1 = new modControles.ctrButtonI(this.components);
            this.panel3.SuspendLayout();
            this.gbFormasPago.SuspendLayout();
            this.tabFormasPago.SuspendLayout();
            this.tabRetenciones.SuspendLayout();
            this.pRetenciones.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.tabCheques.SuspendLayout();
            this.pCheques.SuspendLayout();
            this.pchequeaut.SuspendLayout();
            this.tabtarcredito.SuspendLayout();
            this.pTarjetas.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.tabConvenio.SuspendLayout();
            this.pConvenio.SuspendLayout();
            this.tabCorporativo.SuspendLayout();
            this.pCorporativo.SuspendLayout();
            this.TabMonto.SuspendLayout();
            this.panel4.SuspendLayout();
            this.pcredito.SuspendLayout();
            this.tabNotasCredito.SuspendLayout();
            this.pNotasCredito.SuspendLayout();
            this.tabBonos.SuspendLayout();
            this.pBonos.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.gbPagos.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgFormasPago)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.error)).BeginInit();
            this.SuspendLayout();
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.lblMensaje);
            this.panel3.Controls.Add(this.gbFormasPago);
            this.panel3.Location = new System.Drawing.Point(2, 1);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(845, 425);
            this.panel3.TabIndex = 0;
            // 
            // lblMensaje
            // 
            this.lblMensaje.AutoSize = true;
            this.lblMensaje.Font = new System.Drawing.Font("Arial Narrow", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMensaje.ForeColor = System.Drawing.Color.Red;
            this.lblMensaje.Location = new System.Drawing.Point(12, 416);
            this.lblMensaje.Name = "lblMensaje";
            this.lblMensaje.Size = new System.Drawing.Size(0, 16);
            this.lblMensaje.TabIndex = 1032;
            // 
            // gbFormasPago
            // 
            this.gbFormasPago.Controls.Add(this.tabFormasPago);
            this.gbFormasPago.Controls.Add(this.panel2);
            this.gbFormasPago.Controls.Add(this.panel1);
            this.gbFormasPago.Controls.Add(this.gbPagos);
            this.gbFormasPago.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbFormasPago.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(73)))), ((int)(((byte)(153)))));
            this.gbFormasPago.Location = new System.Drawing.Point(1, 1);
            this.gbFormasPago.Name = "gbFormasPago";
            this.gbFormasPago.Size = new System.Drawing.Size(840, 423);
            this.gbFormasPago.TabIndex = 0;
            this.gbFormasPago.TabStop = false;
            // 
            // tabFormasPago
            // 
            this.tabFormasPago.Controls.Add(this.tabRetenciones);
            this.tabFormasPago.Controls.Add(this.tabCheques);
            this.tabFormasPago.Controls.Add(this.tabtarcredito);
            this.tabFormasPago.Controls.Add(this.tabConvenio);
            this.tabFormasPago.Controls.Add(this.tabCorporativo);
            this.tabFormasPago.Controls.Add(this.TabMonto);
            this.tabFormasPago.Controls.Add(this.tabNotasCredito);
            this.tabFormasPago.Controls.Add(this.tabBonos);
            this.tabFormasPago.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tabFormasPago.Location = new System.Drawing.Point(7, 14);
            this.tabFormasPago.Name = "tabFormasPago";
            this.tabFormasPago.SelectedIndex = 0;
            this.tabFormasPago.Size = new System.Drawing.Size(530, 271);
            this.tabFormasPago.TabIndex = 0;
            this.tabFormasPago.Tag = "";
            this.tabFormasPago.SelectedIndexChanged += new System.EventHandler(this.tabFormasPago_SelectedIndexChanged);
            // 
            // tabRetenciones
            // 
            this.tabRetenciones.Controls.Add(this.pRetenciones);
            this.tabRetenciones.Location = new System.Drawing.Point(4, 24);
            this.tabRetenciones.Name = "tabRetenciones";
            this.tabRetenciones.Padding = new System.Windows.Forms.Padding(3);
            this.tabRetenciones.Size = new System.Drawing.Size(522, 243);
            this.tabRetenciones.TabIndex = 6;
            this.tabRetenciones.Text = "Retenciones";
            this.tabRetenciones.UseVisualStyleBackColor = true;
            // 
            // pRetenciones
            // 
            this.pRetenciones.BackColor = System.Drawing.Color.White;
            this.pRetenciones.Controls.Add(this.groupBox2);
            this.pRetenciones.Controls.Add(this.chxNoExportador);
            this.pRetenciones.Controls.Add(this.chxExportador);
            this.pRetenciones.Controls.Add(this.ctrLabel10);
            this.pRetenciones.Controls.Add(this.ctrLabel9);
            this.pRetenciones.Controls.Add(this.chxFisica);
            this.pRetenciones.Controls.Add(this.chxElectronica);
            this.pRetenciones.Controls.Add(this.btnPagarRet);
            this.pRetenciones.Controls.Add(this.dtAnioRet);
            this.pRetenciones.Controls.Add(this.label4);
            this.pRetenciones.Controls.Add(this.txtautorizacionret);
            this.pRetenciones.Controls.Add(this.label3);
            this.pRetenciones.Controls.Add(this.label10);
            this.pRetenciones.Controls.Add(this.cboTipoRet);
            this.pRetenciones.Controls.Add(this.txtNoRet);
            this.pRetenciones.Controls.Add(this.label29);
            this.pRetenciones.Controls.Add(this.txtNomRet);
            this.pRetenciones.Controls.Add(this.txtValorRet);
            this.pRetenciones.Controls.Add(this.label31);
            this.pRetenciones.Controls.Add(this.label28);
            this.pRetenciones.Controls.Add(this.txtRucRet);
            this.pRetenciones.Controls.Add(this.label30);
            this.pRetenciones.Controls.Add(this.dtValidezRet);
            this.pRetenciones.Controls.Add(this.label9);
            this.pRetenciones.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pRetenciones.Enabled = false;
            this.pRetenciones.Location = new System.Drawing.Point(3, 3);
            this.pRetenciones.Name = "pRetenciones";
            this.pRetenciones.Size = new System.Drawing.Size(516, 237);
            this.pRetenciones.TabIndex = 0;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.groupBox3);
            this.groupBox2.Controls.Add(this.groupBox4);
            this.groupBox2.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(73)))), ((int)(((byte)(153)))));
            this.groupBox2.Location = new System.Drawing.Point(20, 123);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(456, 76);
            this.groupBox2.TabIndex = 1056;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Detalle Retención";
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.txtIvaServicio);
            this.groupBox3.Controls.Add(this.lblivaServicio);
            this.groupBox3.Controls.Add(this.txtServicioFuente);
            this.groupBox3.Controls.Add(this.lblfuenteServicio);
            this.groupBox3.Controls.Add(this.ctrLabel14);
            this.groupBox3.Location = new System.Drawing.Point(17, 41);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(422, 33);
            this.groupBox3.TabIndex = 1041;
            this.groupBox3.TabStop = false;
            // 
            // txtIvaServicio
            // 
            this.txtIvaServicio.Location = new System.Drawing.Point(309, 8);
            this.txtIvaServicio.Name = "txtIvaServicio";
            this.txtIvaServicio.ReadOnly = true;
            this.txtIvaServicio.Size = new System.Drawing.Size(94, 20);
            this.txtIvaServicio.TabIndex = 1052;
            this.txtIvaServicio.Text = "0.0000";
            this.txtIvaServicio.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblivaServicio
            // 
            this.lblivaServicio.ASIGNARCOLOR = ((modControles.ctrLabel.ColorLabel)(3));
            this.lblivaServicio.AutoSize = true;
            this.lblivaServicio.BackColor = System.Drawing.Color.Transparent;
            this.lblivaServicio.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblivaServicio.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(73)))), ((int)(((byte)(153)))));
            this.lblivaServicio.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.lblivaServicio.Location = new System.Drawing.Point(248, 12);
            this.lblivaServicio.Margin = new System.Windows.Forms.Padding(3);
            this.lblivaServicio.Name = "lblivaServicio";
            this.lblivaServicio.Size = new System.Drawing.Size(28, 14);
            this.lblivaServicio.TabIndex = 1041;
            this.lblivaServicio.Text = "IVA ";
            this.lblivaServicio.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // txtServicioFuente
            // 
            this.txtServicioFuente.Location = new System.Drawing.Point(147, 9);
            this.txtServicioFuente.Name = "txtServicioFuente";
            this.txtServicioFuente.ReadOnly = true;
            this.txtServicioFuente.Size = new System.Drawing.Size(83, 20);
            this.txtServicioFuente.TabIndex = 1051;
            this.txtServicioFuente.Text = "0.0000";
            this.txtServicioFuente.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblfuenteServicio
            // 
            this.lblfuenteServicio.ASIGNARCOLOR = ((modControles.ctrLabel.ColorLabel)(3));
            this.lblfuenteServicio.AutoSize = true;
            this.lblfuenteServicio.BackColor = System.Drawing.Color.Transparent;
            this.lblfuenteServicio.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblfuenteServicio.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(73)))), ((int)(((byte)(153)))));
            this.lblfuenteServicio.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.lblfuenteServicio.Location = new System.Drawing.Point(78, 12);
            this.lblfuenteServicio.Margin = new System.Windows.Forms.Padding(3);
            this.lblfuenteServicio.Name = "lblfuenteServicio";
            this.lblfuenteServicio.Size = new System.Drawing.Size(48, 14);
            this.lblfuenteServicio.TabIndex = 1040;
            this.lblfuenteServicio.Text = "Fuente ";
            this.lblfuenteServicio.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // ctrLabel14
            // 
            this.ctrLabel14.ASIGNARCOLOR = ((modControles.ctrLabel.ColorLabel)(3));
            this.ctrLabel14.AutoSize = true;
            this.ctrLabel14.BackColor = System.Drawing.Color.Transparent;
            this.ctrLabel14.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ctrLabel14.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(73)))), ((int)(((byte)(153)))));
            this.ctrLabel14.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.ctrLabel14.Location = new System.Drawing.Point(6, 11);
            this.ctrLabel14.Margin = new System.Windows.Forms.Padding(3);
            this.ctrLabel14.Name = "ctrLabel14";
            this.ctrLabel14.Size = new System.Drawing.Size(58, 14);
            this.ctrLabel14.TabIndex = 1039;
            this.ctrLabel14.Text = "Servicios";
            this.ctrLabel14.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.txtIvaBien);
            this.groupBox4.Controls.Add(this.lblivaBien);
            this.groupBox4.Controls.Add(this.txtFuenteBien);
            this.groupBox4.Controls.Add(this.lblfuenteBien);
            this.groupBox4.Controls.Add(this.ctrLabel13);
            this.groupBox4.Location = new System.Drawing.Point(17, 12);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(423, 34);
            this.groupBox4.TabIndex = 1040;
            this.groupBox4.TabStop = false;
            // 
            // txtIvaBien
            // 
            this.txtIvaBien.Location = new System.Drawing.Point(309, 8);
            this.txtIvaBien.Name = "txtIvaBien";
            this.txtIvaBien.ReadOnly = true;
            this.txtIvaBien.Size = new System.Drawing.Size(93, 20);
            this.txtIvaBien.TabIndex = 1052;
            this.txtIvaBien.Text = "0.0000";
            this.txtIvaBien.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblivaBien
            // 
            this.lblivaBien.ASIGNARCOLOR = ((modControles.ctrLabel.ColorLabel)(3));
            this.lblivaBien.AutoSize = true;
            this.lblivaBien.BackColor = System.Drawing.Color.Transparent;
            this.lblivaBien.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblivaBien.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(73)))), ((int)(((byte)(153)))));
            this.lblivaBien.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.lblivaBien.Location = new System.Drawing.Point(248, 12);
            this.lblivaBien.Margin = new System.Windows.Forms.Padding(3);
            this.lblivaBien.Name = "lblivaBien";
            this.lblivaBien.Size = new System.Drawing.Size(28, 14);
            this.lblivaBien.TabIndex = 1041;
            this.lblivaBien.Text = "IVA ";
            this.lblivaBien.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // txtFuenteBien
            // 
            this.txtFuenteBien.Location = new System.Drawing.Point(147, 9);
            this.txtFuenteBien.Name = "txtFuenteBien";
            this.txtFuenteBien.ReadOnly = true;
            this.txtFuenteBien.Size = new System.Drawing.Size(83, 20);
            this.txtFuenteBien.TabIndex = 1051;
            this.txtFuenteBien.Text = "0.0000";
            this.txtFuenteBien.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblfuenteBien
            // 
            this.lblfuenteBien.ASIGNARCOLOR = ((modControles.ctrLabel.ColorLabel)(3));
            this.lblfuenteBien.AutoSize = true;
            this.lblfuenteBien.BackColor = System.Drawing.Color.Transparent;
            this.lblfuenteBien.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblfuenteBien.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(73)))), ((int)(((byte)(153)))));
            this.lblfuenteBien.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.lblfuenteBien.Location = new System.Drawing.Point(78, 12);
            this.lblfuenteBien.Margin = new System.Windows.Forms.Padding(3);
            this.lblfuenteBien.Name = "lblfuenteBien";
            this.lblfuenteBien.Size = new System.Drawing.Size(48, 14);
            this.lblfuenteBien.TabIndex = 1040;
            this.lblfuenteBien.Text = "Fuente ";
            this.lblfuenteBien.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // ctrLabel13
            // 
            this.ctrLabel13.ASIGNARCOLOR = ((modControles.ctrLabel.ColorLabel)(3));
            this.ctrLabel13.AutoSize = true;
            this.ctrLabel13.BackColor = System.Drawing.Color.Transparent;
            this.ctrLabel13.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ctrLabel13.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(73)))), ((int)(((byte)(153)))));
            this.ctrLabel13.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.ctrLabel13.Location = new System.Drawing.Point(6, 13);
            this.ctrLabel13.Margin = new System.Windows.Forms.Padding(3);
            this.ctrLabel13.Name = "ctrLabel13";
            this.ctrLabel13.Size = new System.Drawing.Size(45, 14);
            this.ctrLabel13.TabIndex = 1039;
            this.ctrLabel13.Text = "Bienes";
            this.ctrLabel13.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // chxNoExportador
            // 
            this.chxNoExportador.AutoSize = true;
            this.chxNoExportador.Enabled = false;
            this.chxNoExportador.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chxNoExportador.ForeColor = System.Drawing.Color.Black;
            this.chxNoExportador.Location = new System.Drawing.Point(315, 21);
            this.chxNoExportador.Name = "chxNoExportador";
            this.chxNoExportador.Size = new System.Drawing.Size(110, 18);
            this.chxNoExportador.TabIndex = 1055;
            this.chxNoExportador.Text = "No es exportador";
            this.chxNoExportador.UseVisualStyleBackColor = true;
            // 
            // chxExportador
            // 
            this.chxExportador.AutoSize = true;
            this.chxExportador.Enabled = false;
            this.chxExportador.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chxExportador.ForeColor = System.Drawing.Color.Black;
            this.chxExportador.Location = new System.Drawing.Point(115, 20);
            this.chxExportador.Name = "chxExportador";
            this.chxExportador.Size = new System.Drawing.Size(94, 18);
            this.chxExportador.TabIndex = 1054;
            this.chxExportador.Text = "Es exportador";
            this.chxExportador.UseVisualStyleBackColor = true;
            // 
            // ctrLabel10
            // 
            this.ctrLabel10.ASIGNARCOLOR = ((modControles.ctrLabel.ColorLabel)(3));
            this.ctrLabel10.AutoSize = true;
            this.ctrLabel10.BackColor = System.Drawing.Color.Transparent;
            this.ctrLabel10.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ctrLabel10.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(73)))), ((int)(((byte)(153)))));
            this.ctrLabel10.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.ctrLabel10.Location = new System.Drawing.Point(26, 21);
            this.ctrLabel10.Margin = new System.Windows.Forms.Padding(3);
            this.ctrLabel10.Name = "ctrLabel10";
            this.ctrLabel10.Size = new System.Drawing.Size(46, 14);
            this.ctrLabel10.TabIndex = 1053;
            this.ctrLabel10.Text = "Cliente";
            this.ctrLabel10.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // ctrLabel9
            // 
            this.ctrLabel9.ASIGNARCOLOR = ((modControles.ctrLabel.ColorLabel)(3));
            this.ctrLabel9.AutoSize = true;
            this.ctrLabel9.BackColor = System.Drawing.Color.Transparent;
            this.ctrLabel9.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ctrLabel9.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(73)))), ((int)(((byte)(153)))));
            this.ctrLabel9.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.ctrLabel9.Location = new System.Drawing.Point(26, 2);
            this.ctrLabel9.Margin = new System.Windows.Forms.Padding(3);
            this.ctrLabel9.Name = "ctrLabel9";
            this.ctrLabel9.Size = new System.Drawing.Size(89, 14);
            this.ctrLabel9.TabIndex = 1052;
            this.ctrLabel9.Text = "Tipo Retención";
            this.ctrLabel9.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // chxFisica
            // 
            this.chxFisica.AutoSize = true;
            this.chxFisica.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chxFisica.ForeColor = System.Drawing.Color.Black;
            this.chxFisica.Location = new System.Drawing.Point(316, 2);
            this.chxFisica.Name = "chxFisica";
            this.chxFisica.Size = new System.Drawing.Size(55, 18);
            this.chxFisica.TabIndex = 1051;
            this.chxFisica.Text = "Física";
            this.chxFisica.UseVisualStyleBackColor = true;
            this.chxFisica.CheckedChanged += new System.EventHandler(this.chxFisica_CheckedChanged);
            // 
            // chxElectronica
            // 
            this.chxElectronica.AutoSize = true;
            this.chxElectronica.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chxElectronica.ForeColor = System.Drawing.Color.Black;
            this.chxElectronica.Location = new System.Drawing.Point(116, 2);
            this.chxElectronica.Name = "chxElectronica";
            this.chxElectronica.Size = new System.Drawing.Size(79, 18);
            this.chxElectronica.TabIndex = 1050;
            this.chxElectronica.Text = "Electrónica";
            this.chxElectronica.UseVisualStyleBackColor = true;
            this.chxElectronica.CheckedChanged += new System.EventHandler(this.chxElectronica_CheckedChanged);
            // 
            // btnPagarRet
            // 
            this.btnPagarRet.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.btnPagarRet.FlatAppearance.BorderSize = 0;
            this.btnPagarRet.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Silver;
            this.btnPagarRet.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnPagarRet.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnPagarRet.Font = new System.Drawing.Font("Arial", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnPagarRet.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(73)))), ((int)(((byte)(153)))));
            this.btnPagarRet.Image = ((System.Drawing.Image)(resources.GetObject("btnPagarRet.Image")));
            this.btnPagarRet.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnPagarRet.Location = new System.Drawing.Point(10, 194);
            this.btnPagarRet.Name = "btnPagarRet";
            this.btnPagarRet.Size = new System.Drawing.Size(75, 50);
            this.btnPagarRet.TabIndex = 1026;
            this.btnPagarRet.Tag = "";
            this.btnPagarRet.Text = "PAGAR";
            this.btnPagarRet.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnPagarRet.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnPagarRet.TIPOIMAGEN = modControles.ctrButtonI.TipoImagen.Pagar;
            this.btnPagarRet.UseVisualStyleBackColor = true;
            // 
            // dtAnioRet
            // 
            this.dtAnioRet.CustomFormat = "   yyyy";
            this.dtAnioRet.Enabled = false;
            this.dtAnioRet.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dtAnioRet.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtAnioRet.Location = new System.Drawing.Point(352, 103);
            this.dtAnioRet.Name = "dtAnioRet";
            this.dtAnioRet.Size = new System.Drawing.Size(72, 20);
            this.dtAnioRet.TabIndex = 8;
            this.dtAnioRet.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dtAnioRet_KeyDown);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.Location = new System.Drawing.Point(256, 108);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(90, 14);
            this.label4.TabIndex = 1034;
            this.label4.Text = "Año Retención:";
            // 
            // txtautorizacionret
            // 
            this.txtautorizacionret.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtautorizacionret.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtautorizacionret.Location = new System.Drawing.Point(120, 103);
            this.txtautorizacionret.Name = "txtautorizacionret";
            this.txtautorizacionret.Size = new System.Drawing.Size(129, 20);
            this.txtautorizacionret.TabIndex = 6;
            this.txtautorizacionret.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtautorizacionret.Texto = "";
            this.txtautorizacionret.TIPOTEXTBOX = modControles.crtTextBox.TipoTB.Entero;
            this.txtautorizacionret.ValidationMode = modControles.crtTextBox.ValidationModes.Locked;
            this.txtautorizacionret.ValidationText = "";
            this.txtautorizacionret.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtautorizacionret_KeyDown);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(26, 105);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(79, 14);
            this.label3.TabIndex = 1032;
            this.label3.Text = "Autorización:";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label10.Location = new System.Drawing.Point(256, 210);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(55, 14);
            this.label10.TabIndex = 1030;
            this.label10.Text = "Tipo Ret:";
            this.label10.Visible = false;
            // 
            // cboTipoRet
            // 
            this.cboTipoRet.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboTipoRet.Enabled = false;
            this.cboTipoRet.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cboTipoRet.FormattingEnabled = true;
            this.cboTipoRet.Items.AddRange(new object[] {
            "FUENTE",
            "IVA"});
            this.cboTipoRet.Location = new System.Drawing.Point(347, 203);
            this.cboTipoRet.Name = "cboTipoRet";
            this.cboTipoRet.Size = new System.Drawing.Size(129, 22);
            this.cboTipoRet.TabIndex = 7;
            this.cboTipoRet.Visible = false;
            this.cboTipoRet.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cboTipoRet_KeyDown);
            // 
            // txtNoRet
            // 
            this.txtNoRet.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtNoRet.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtNoRet.Location = new System.Drawing.Point(347, 40);
            this.txtNoRet.MaxLength = 9;
            this.txtNoRet.Name = "txtNoRet";
            this.txtNoRet.Size = new System.Drawing.Size(129, 20);
            this.txtNoRet.TabIndex = 2;
            this.txtNoRet.Texto = "";
            this.txtNoRet.TIPOTEXTBOX = modControles.crtTextBox.TipoTB.Numerico;
            this.txtNoRet.ValidationMode = modControles.crtTextBox.ValidationModes.Locked;
            this.txtNoRet.ValidationText = "";
            this.txtNoRet.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtNoRet_KeyDown);
            // 
            // label29
            // 
            this.label29.AutoSize = true;
            this.label29.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label29.Location = new System.Drawing.Point(26, 42);
            this.label29.Name = "label29";
            this.label29.Size = new System.Drawing.Size(38, 14);
            this.label29.TabIndex = 1019;
            this.label29.Text = "Valor:";
            // 
            // txtNomRet
            // 
            this.txtNomRet.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtNomRet.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtNomRet.Location = new System.Drawing.Point(120, 82);
            this.txtNomRet.Name = "txtNomRet";
            this.txtNomRet.ReadOnly = true;
            this.txtNomRet.Size = new System.Drawing.Size(356, 20);
            this.txtNomRet.TabIndex = 5;
            this.txtNomRet.Texto = "";
            this.txtNomRet.TIPOTEXTBOX = modControles.crtTextBox.TipoTB.Numerico;
            this.txtNomRet.ValidationMode = modControles.crtTextBox.ValidationModes.Locked;
            this.txtNomRet.ValidationText = "";
            this.txtNomRet.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtNomRet_KeyDown);
            // 
            // txtValorRet
            // 
            this.txtValorRet.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtValorRet.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtValorRet.Location = new System.Drawing.Point(120, 39);
            this.txtValorRet.Name = "txtValorRet";
            this.txtValorRet.ReadOnly = true;
            this.txtValorRet.Size = new System.Drawing.Size(100, 20);
            this.txtValorRet.TabIndex = 1;
            this.txtValorRet.Text = "0";
            this.txtValorRet.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtValorRet.Texto = "0";
            this.txtValorRet.TIPOTEXTBOX = modControles.crtTextBox.TipoTB.SoloNumDecimal;
            this.txtValorRet.ValidationMode = modControles.crtTextBox.ValidationModes.Locked;
            this.txtValorRet.ValidationText = "";
            this.txtValorRet.TextChanged += new System.EventHandler(this.txtValorRet_TextChanged);
            this.txtValorRet.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtValorRet_KeyDown);
            // 
            // label31
            // 
            this.label31.AutoSize = true;
            this.label31.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label31.Location = new System.Drawing.Point(26, 85);
            this.label31.Name = "label31";
            this.label31.Size = new System.Drawing.Size(90, 14);
            this.label31.TabIndex = 1026;
            this.label31.Text = "Nombre Razon:";
            // 
            // label28
            // 
            this.label28.AutoSize = true;
            this.label28.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label28.Location = new System.Drawing.Point(256, 43);
            this.label28.Name = "label28";
            this.label28.Size = new System.Drawing.Size(82, 14);
            this.label28.TabIndex = 1020;
            this.label28.Text = "No Retención:";
            // 
            // txtRucRet
            // 
            this.txtRucRet.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtRucRet.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtRucRet.Location = new System.Drawing.Point(347, 61);
            this.txtRucRet.Name = "txtRucRet";
            this.txtRucRet.ReadOnly = true;
            this.txtRucRet.Size = new System.Drawing.Size(129, 20);
            this.txtRucRet.TabIndex = 4;
            this.txtRucRet.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtRucRet.Texto = "";
            this.txtRucRet.TIPOTEXTBOX = modControles.crtTextBox.TipoTB.Entero;
            this.txtRucRet.ValidationMode = modControles.crtTextBox.ValidationModes.Locked;
            this.txtRucRet.ValidationText = "";
            this.txtRucRet.TextChanged += new System.EventHandler(this.txtRucRet_TextChanged);
            this.txtRucRet.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtRucRet_KeyDown);
            this.txtRucRet.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtRucRet_KeyPress);
            // 
            // label30
            // 
            this.label30.AutoSize = true;
            this.label30.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label30.Location = new System.Drawing.Point(256, 67);
            this.label30.Name = "label30";
            this.label30.Size = new System.Drawing.Size(32, 14);
            this.label30.TabIndex = 1024;
            this.label30.Text = "RUC:";
            // 
            // dtValidezRet
            // 
            this.dtValidezRet.CustomFormat = " yyyy/MM/dd";
            this.dtValidezRet.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dtValidezRet.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtValidezRet.Location = new System.Drawing.Point(120, 60);
            this.dtValidezRet.Name = "dtValidezRet";
            this.dtValidezRet.Size = new System.Drawing.Size(100, 20);
            this.dtValidezRet.TabIndex = 3;
            this.dtValidezRet.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dtValidezRet_KeyDown);
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label9.Location = new System.Drawing.Point(26, 66);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(49, 14);
            this.label9.TabIndex = 1023;
            this.label9.Text = "Validez:";
            // 
            // tabCheques
            // 
            this.tabCheques.Controls.Add(this.pCheques);
            this.tabCheques.Location = new System.Drawing.Point(4, 24);
            this.tabCheques.Name = "tabCheques";
            this.tabCheques.Padding = new System.Windows.Forms.Padding(3);
            this.tabCheques.Size = new System.Drawing.Size(522, 243);
            this.tabCheques.TabIndex = 2;
            this.tabCheques.Text = "Cheques";
            this.tabCheques.UseVisualStyleBackColor = true;
            // 
            // pCheques
            // 
            this.pCheques.Controls.Add(this.rbtAutomatico);
            this.pCheques.Controls.Add(this.rbtManual);
            this.pCheques.Controls.Add(this.pchequeaut);
            this.pCheques.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pCheques.Location = new System.Drawing.Point(3, 3);
            this.pCheques.Name = "pCheques";
            this.pCheques.Size = new System.Drawing.Size(516, 237);
            this.pCheques.TabIndex = 0;
            // 
            // rbtAutomatico
            // 
            this.rbtAutomatico.AutoSize = true;
            this.rbtAutomatico.Location = new System.Drawing.Point(23, 3);
            this.rbtAutomatico.Name = "rbtAutomatico";
            this.rbtAutomatico.Size = new System.Drawing.Size(86, 19);
            this.rbtAutomatico.TabIndex = 0;
            this.rbtAutomatico.TabStop = true;
            this.rbtAutomatico.Text = "Automático";
            this.rbtAutomatico.UseVisualStyleBackColor = true;
            this.rbtAutomatico.CheckedChanged += new System.EventHandler(this.rbtAutomatico_CheckedChanged);
            this.rbtAutomatico.KeyDown += new System.Windows.Forms.KeyEventHandler(this.rbtAutomatico_KeyDown);
            // 
            // rbtManual
            // 
            this.rbtManual.AutoSize = true;
            this.rbtManual.Location = new System.Drawing.Point(117, 3);
            this.rbtManual.Name = "rbtManual";
            this.rbtManual.Size = new System.Drawing.Size(65, 19);
            this.rbtManual.TabIndex = 1;
            this.rbtManual.TabStop = true;
            this.rbtManual.Text = "Manual";
            this.rbtManual.UseVisualStyleBackColor = true;
            this.rbtManual.CheckedChanged += new System.EventHandler(this.rbtManual_CheckedChanged);
            this.rbtManual.KeyDown += new System.Windows.Forms.KeyEventHandler(this.rbtManual_KeyDown);
            // 
            // pchequeaut
            // 
            this.pchequeaut.BackColor = System.Drawing.Color.White;
            this.pchequeaut.Controls.Add(this.btnPagarChq);
            this.pchequeaut.Controls.Add(this.label68);
            this.pchequeaut.Controls.Add(this.txtaniocheque);
            this.pchequeaut.Controls.Add(this.cboTipoDoc);
            this.pchequeaut.Controls.Add(this.cboGenerocheque);
            this.pchequeaut.Controls.Add(this.label72);
            this.pchequeaut.Controls.Add(this.label7);
            this.pchequeaut.Controls.Add(this.txtNomChq);
            this.pchequeaut.Controls.Add(this.txtValorChq);
            this.pchequeaut.Controls.Add(this.txtRucChq);
            this.pchequeaut.Controls.Add(this.label13);
            this.pchequeaut.Controls.Add(this.label11);
            this.pchequeaut.Controls.Add(this.txtNoChq);
            this.pchequeaut.Controls.Add(this.txtcuentaChq);
            this.pchequeaut.Controls.Add(this.label14);
            this.pchequeaut.Controls.Add(this.label18);
            this.pchequeaut.Controls.Add(this.cboBancoChq);
            this.pchequeaut.Controls.Add(this.txtAutorizacionChq);
            this.pchequeaut.Controls.Add(this.label15);
            this.pchequeaut.Controls.Add(this.label17);
            this.pchequeaut.Controls.Add(this.label16);
            this.pchequeaut.Controls.Add(this.txtTelefonoChq);
            this.pchequeaut.Enabled = false;
            this.pchequeaut.Location = new System.Drawing.Point(3, 22);
            this.pchequeaut.Name = "pchequeaut";
            this.pchequeaut.Size = new System.Drawing.Size(510, 212);
            this.pchequeaut.TabIndex = 1;
            // 
            // btnPagarChq
            // 
            this.btnPagarChq.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.btnPagarChq.FlatAppearance.BorderSize = 0;
            this.btnPagarChq.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Silver;
            this.btnPagarChq.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnPagarChq.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnPagarChq.Font = new System.Drawing.Font("Arial", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnPagarChq.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(73)))), ((int)(((byte)(153)))));
            this.btnPagarChq.Image = ((System.Drawing.Image)(resources.GetObject("btnPagarChq.Image")));
            this.btnPagarChq.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnPagarChq.Location = new System.Drawing.Point(7, 160);
            this.btnPagarChq.Name = "btnPagarChq";
            this.btnPagarChq.Size = new System.Drawing.Size(75, 50);
            this.btnPagarChq.TabIndex = 1043;
            this.btnPagarChq.Tag = "";
            this.btnPagarChq.Text = "PAGAR";
            this.btnPagarChq.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnPagarChq.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnPagarChq.TIPOIMAGEN = modControles.ctrButtonI.TipoImagen.Pagar;
            this.btnPagarChq.UseVisualStyleBackColor = true;
            // 
            // label68
            // 
            this.label68.AutoSize = true;
            this.label68.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label68.Location = new System.Drawing.Point(17, 144);
            this.label68.Name = "label68";
            this.label68.Size = new System.Drawing.Size(96, 14);
            this.label68.TabIndex = 1042;
            this.label68.Text = "Año Nacimiento:";
            // 
            // txtaniocheque
            // 
            this.txtaniocheque.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtaniocheque.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtaniocheque.Location = new System.Drawing.Point(120, 138);
            this.txtaniocheque.Name = "txtaniocheque";
            this.txtaniocheque.Size = new System.Drawing.Size(43, 20);
            this.txtaniocheque.TabIndex = 9;
            this.txtaniocheque.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtaniocheque.Texto = "";
            this.txtaniocheque.TIPOTEXTBOX = modControles.crtTextBox.TipoTB.Entero;
            this.txtaniocheque.ValidationMode = modControles.crtTextBox.ValidationModes.Locked;
            this.txtaniocheque.ValidationText = "";
            this.txtaniocheque.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtaniocheque_KeyDown);
            this.txtaniocheque.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtaniocheque_KeyPress);
            // 
            // cboTipoDoc
            // 
            this.cboTipoDoc.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboTipoDoc.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cboTipoDoc.FormattingEnabled = true;
            this.cboTipoDoc.Items.AddRange(new object[] {
            "CEDULA",
            "RUC"});
            this.cboTipoDoc.Location = new System.Drawing.Point(348, 114);
            this.cboTipoDoc.Name = "cboTipoDoc";
            this.cboTipoDoc.Size = new System.Drawing.Size(129, 22);
            this.cboTipoDoc.TabIndex = 8;
            this.cboTipoDoc.SelectedIndexChanged += new System.EventHandler(this.cboTipoDoc_SelectedIndexChanged);
            this.cboTipoDoc.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cboTipoDoc_KeyDown);
            // 
            // cboGenerocheque
            // 
            this.cboGenerocheque.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboGenerocheque.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.InitializeComponentPart2();
            this.InitializeComponentPart3();
            this.InitializeComponentPart4();
        }

        #endregion
    }
}
