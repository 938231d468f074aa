namespace FormasPago
{
    partial class frmClienteEfectivo
    {
        /// <summary>
        /// The form's controls in their plainest working form: the buyer (ID, name, address, discount barcode,
        /// withholding), the payment (total, cash given, change) and the buttons, with the handlers that the code has.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.panel2 = new System.Windows.Forms.Panel();
            this.lblTexto = new modControles.ctrLabel(this.components);
            this.ctrLabel3 = new modControles.ctrLabel(this.components);
            this.txtcedula = new modControles.crtTextBox();
            this.lblNombres = new modControles.ctrLabel(this.components);
            this.txtnombres = new System.Windows.Forms.TextBox();
            this.ctrLabel1 = new modControles.ctrLabel(this.components);
            this.txtdireccion = new System.Windows.Forms.TextBox();
            this.lblCodigo = new modControles.ctrLabel(this.components);
            this.txtBarrasDesc = new modControles.crtTextBox();
            this.chbRetencion = new System.Windows.Forms.CheckBox();
            this.lblMensajeTarjeta = new modControles.ctrLabel(this.components);
            this.panel1 = new System.Windows.Forms.Panel();
            this.ctrLabel4 = new modControles.ctrLabel(this.components);
            this.txtTotalFactura = new modControles.crtTextBox();
            this.ctrLabel5 = new modControles.ctrLabel(this.components);
            this.txtPago = new modControles.crtTextBox();
            this.ctrLabel6 = new modControles.ctrLabel(this.components);
            this.txtVuelto = new modControles.crtTextBox();
            this.lblMensaje = new System.Windows.Forms.Label();
            this.panel3 = new System.Windows.Forms.Panel();
            this.btnAceptar = new modControles.ctrButtonI(this.components);
            this.btnSalir = new modControles.ctrButtonI(this.components);
            this.btnConsultaSaldo = new modControles.ctrButtonI(this.components);
            this.error = new System.Windows.Forms.ErrorProvider(this.components);
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.lblTexto);
            this.panel2.Controls.Add(this.ctrLabel3);
            this.panel2.Controls.Add(this.txtcedula);
            this.panel2.Controls.Add(this.lblNombres);
            this.panel2.Controls.Add(this.txtnombres);
            this.panel2.Controls.Add(this.ctrLabel1);
            this.panel2.Controls.Add(this.txtdireccion);
            this.panel2.Controls.Add(this.lblCodigo);
            this.panel2.Controls.Add(this.txtBarrasDesc);
            this.panel2.Controls.Add(this.chbRetencion);
            this.panel2.Controls.Add(this.lblMensajeTarjeta);
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(520, 190);
            // 
            // lblTexto
            // 
            this.lblTexto.ASIGNARCOLOR = modControles.ctrLabel.ColorLabel.azul;
            this.lblTexto.Location = new System.Drawing.Point(18, 12);
            this.lblTexto.Name = "lblTexto";
            this.lblTexto.Size = new System.Drawing.Size(480, 20);
            this.lblTexto.Text = "LA NOTA DE VENTA SE IMPRIMIRA AL CLIENTE";
            // 
            // ctrLabel3
            // 
            this.ctrLabel3.Location = new System.Drawing.Point(18, 52);
            this.ctrLabel3.Name = "ctrLabel3";
            this.ctrLabel3.Size = new System.Drawing.Size(76, 20);
            this.ctrLabel3.Text = "C.I./RUC:";
            // 
            // txtcedula
            // 
            this.txtcedula.Location = new System.Drawing.Point(96, 49);
            this.txtcedula.Name = "txtcedula";
            this.txtcedula.Size = new System.Drawing.Size(160, 20);
            this.txtcedula.TabIndex = 0;
            this.txtcedula.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtcedula_KeyPress);
            // 
            // lblNombres
            // 
            this.lblNombres.Location = new System.Drawing.Point(18, 86);
            this.lblNombres.Name = "lblNombres";
            this.lblNombres.Size = new System.Drawing.Size(76, 20);
            this.lblNombres.Text = "Nombres:";
            // 
            // txtnombres
            // 
            this.txtnombres.Location = new System.Drawing.Point(96, 83);
            this.txtnombres.Name = "txtnombres";
            this.txtnombres.Size = new System.Drawing.Size(400, 20);
            this.txtnombres.TabIndex = 1;
            this.txtnombres.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtnombres_KeyDown);
            this.txtnombres.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.txtnombres_PreviewKeyDown);
            // 
            // ctrLabel1
            // 
            this.ctrLabel1.Location = new System.Drawing.Point(18, 115);
            this.ctrLabel1.Name = "ctrLabel1";
            this.ctrLabel1.Size = new System.Drawing.Size(76, 20);
            this.ctrLabel1.Text = "Dirección:";
            // 
            // txtdireccion
            // 
            this.txtdireccion.Location = new System.Drawing.Point(96, 112);
            this.txtdireccion.Name = "txtdireccion";
            this.txtdireccion.Size = new System.Drawing.Size(400, 20);
            this.txtdireccion.TabIndex = 2;
            this.txtdireccion.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtdireccion_KeyDown);
            // 
            // lblCodigo
            // 
            this.lblCodigo.Location = new System.Drawing.Point(18, 144);
            this.lblCodigo.Name = "lblCodigo";
            this.lblCodigo.Size = new System.Drawing.Size(76, 20);
            this.lblCodigo.Text = "Cód. Desc.:";
            // 
            // txtBarrasDesc
            // 
            this.txtBarrasDesc.Location = new System.Drawing.Point(96, 141);
            this.txtBarrasDesc.Name = "txtBarrasDesc";
            this.txtBarrasDesc.Size = new System.Drawing.Size(160, 20);
            this.txtBarrasDesc.TabIndex = 3;
            this.txtBarrasDesc.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtBarrasDesc_KeyDown);
            this.txtBarrasDesc.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtBarrasDesc_KeyPress);
            // 
            // chbRetencion
            // 
            this.chbRetencion.Location = new System.Drawing.Point(280, 141);
            this.chbRetencion.Name = "chbRetencion";
            this.chbRetencion.Size = new System.Drawing.Size(100, 20);
            this.chbRetencion.TabIndex = 4;
            this.chbRetencion.Text = "Retención";
            this.chbRetencion.CheckedChanged += new System.EventHandler(this.chbRetencion_CheckedChanged);
            this.chbRetencion.KeyDown += new System.Windows.Forms.KeyEventHandler(this.chbRetencion_KeyDown);
            // 
            // lblMensajeTarjeta
            // 
            this.lblMensajeTarjeta.ASIGNARCOLOR = modControles.ctrLabel.ColorLabel.EtiquetaDatosObligatorios;
            this.lblMensajeTarjeta.Location = new System.Drawing.Point(18, 168);
            this.lblMensajeTarjeta.Name = "lblMensajeTarjeta";
            this.lblMensajeTarjeta.Size = new System.Drawing.Size(480, 20);
            this.lblMensajeTarjeta.Visible = false;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.ctrLabel4);
            this.panel1.Controls.Add(this.txtTotalFactura);
            this.panel1.Controls.Add(this.ctrLabel5);
            this.panel1.Controls.Add(this.txtPago);
            this.panel1.Controls.Add(this.ctrLabel6);
            this.panel1.Controls.Add(this.txtVuelto);
            this.panel1.Controls.Add(this.lblMensaje);
            this.panel1.Location = new System.Drawing.Point(0, 190);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(520, 90);
            // 
            // ctrLabel4
            // 
            this.ctrLabel4.Location = new System.Drawing.Point(18, 12);
            this.ctrLabel4.Name = "ctrLabel4";
            this.ctrLabel4.Size = new System.Drawing.Size(76, 20);
            this.ctrLabel4.Text = "Total:";
            // 
            // txtTotalFactura
            // 
            this.txtTotalFactura.Location = new System.Drawing.Point(96, 9);
            this.txtTotalFactura.Name = "txtTotalFactura";
            this.txtTotalFactura.ReadOnly = true;
            this.txtTotalFactura.Size = new System.Drawing.Size(100, 20);
            this.txtTotalFactura.TabStop = false;
            // 
            // ctrLabel5
            // 
            this.ctrLabel5.Location = new System.Drawing.Point(206, 12);
            this.ctrLabel5.Name = "ctrLabel5";
            this.ctrLabel5.Size = new System.Drawing.Size(50, 20);
            this.ctrLabel5.Text = "Pago:";
            // 
            // txtPago
            // 
            this.txtPago.Location = new System.Drawing.Point(256, 9);
            this.txtPago.Name = "txtPago";
            this.txtPago.Size = new System.Drawing.Size(100, 20);
            this.txtPago.TabIndex = 5;
            this.txtPago.Text = "0";
            this.txtPago.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtPago_KeyDown);
            this.txtPago.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtPago_KeyPress);
            this.txtPago.TextChanged += new System.EventHandler(this.txtPago_TextChanged);
            // 
            // ctrLabel6
            // 
            this.ctrLabel6.Location = new System.Drawing.Point(366, 12);
            this.ctrLabel6.Name = "ctrLabel6";
            this.ctrLabel6.Size = new System.Drawing.Size(50, 20);
            this.ctrLabel6.Text = "Vuelto:";
            // 
            // txtVuelto
            // 
            this.txtVuelto.Location = new System.Drawing.Point(416, 9);
            this.txtVuelto.Name = "txtVuelto";
            this.txtVuelto.ReadOnly = true;
            this.txtVuelto.Size = new System.Drawing.Size(80, 20);
            this.txtVuelto.TabIndex = 6;
            this.txtVuelto.Text = "0";
            this.txtVuelto.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtVuelto_KeyDown);
            // 
            // lblMensaje
            // 
            this.lblMensaje.Location = new System.Drawing.Point(18, 50);
            this.lblMensaje.Name = "lblMensaje";
            this.lblMensaje.Size = new System.Drawing.Size(480, 20);
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.btnAceptar);
            this.panel3.Controls.Add(this.btnSalir);
            this.panel3.Controls.Add(this.btnConsultaSaldo);
            this.panel3.Location = new System.Drawing.Point(0, 280);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(520, 50);
            // 
            // btnAceptar
            // 
            this.btnAceptar.Location = new System.Drawing.Point(96, 10);
            this.btnAceptar.Name = "btnAceptar";
            this.btnAceptar.Size = new System.Drawing.Size(120, 30);
            this.btnAceptar.TabIndex = 7;
            this.btnAceptar.Text = "Aceptar (F5)";
            this.btnAceptar.TIPOIMAGEN = modControles.ctrButtonI.TipoImagen.Aceptar;
            this.btnAceptar.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.btnAceptar_PreviewKeyDown);
            // 
            // btnSalir
            // 
            this.btnSalir.Location = new System.Drawing.Point(226, 10);
            this.btnSalir.Name = "btnSalir";
            this.btnSalir.Size = new System.Drawing.Size(120, 30);
            this.btnSalir.TabIndex = 8;
            this.btnSalir.Text = "Salir (F12)";
            this.btnSalir.TIPOIMAGEN = modControles.ctrButtonI.TipoImagen.Salir;
            this.btnSalir.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.btnSalir_PreviewKeyDown);
            // 
            // btnConsultaSaldo
            // 
            this.btnConsultaSaldo.Location = new System.Drawing.Point(356, 10);
            this.btnConsultaSaldo.Name = "btnConsultaSaldo";
            this.btnConsultaSaldo.Size = new System.Drawing.Size(140, 30);
            this.btnConsultaSaldo.TabIndex = 9;
            this.btnConsultaSaldo.Text = "Consultar saldo (F7)";
            this.btnConsultaSaldo.TIPOIMAGEN = modControles.ctrButtonI.TipoImagen.Buscar;
            this.btnConsultaSaldo.Visible = false;
            // 
            // frmClienteEfectivo
            // 
            this.ClientSize = new System.Drawing.Size(520, 330);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panel3);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmClienteEfectivo";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Cliente - Pago en efectivo";
            this.Load += new System.EventHandler(this.frmClienteEfectivo_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmClienteEfectivo_KeyDown);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.frmClienteEfectivo_KeyPress);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
