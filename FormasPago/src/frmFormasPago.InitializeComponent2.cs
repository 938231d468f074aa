/*
 * Lays out the cheque, card and agreement payment controls and wires their key handlers.
 */
namespace FormasPago {
    using System;
    using System.Windows.Forms;
    using System.Drawing;
    using System.ComponentModel;
    using modControles;

    public partial class frmFormasPago {

        private void InitializeComponentPart2() {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frmFormasPago));

            // Gender ComboBox for cheques
            this.cboGenerocheque.FormattingEnabled = true;
            this.cboGenerocheque.Items.AddRange(new object[] {"FEMENINO", "MASCULINO"});
            this.cboGenerocheque.Location = new Point(348, 86);
            this.cboGenerocheque.Name = "cboGenerocheque";
            this.cboGenerocheque.Size = new Size(129, 22);
            this.cboGenerocheque.TabIndex = 6;
            this.cboGenerocheque.KeyDown += new KeyEventHandler(this.cboGenerocheque_KeyDown);

            this.label72.AutoSize = true;
            this.label72.Font = new Font("Arial", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.label72.Location = new Point(271, 90);
            this.label72.Name = "label72";
            this.label72.Size = new Size(50, 14);
            this.label72.TabIndex = 1038;
            this.label72.Text = "Género:";

            this.label7.AutoSize = true;
            this.label7.Font = new Font("Arial", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.label7.Location = new Point(271, 120);
            this.label7.Name = "label7";
            this.label7.Size = new Size(57, 14);
            this.label7.TabIndex = 1037;
            this.label7.Text = "Tipo/Doc:";

            this.txtNomChq.BorderStyle = BorderStyle.FixedSingle;
            this.txtNomChq.Font = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.txtNomChq.Location = new Point(500, 113);
            this.txtNomChq.Name = "txtNomChq";
            this.txtNomChq.ReadOnly = true;
            this.txtNomChq.Size = new Size(46, 20);
            this.txtNomChq.TabIndex = 1031;
            this.txtNomChq.Texto = "";
            this.txtNomChq.TIPOTEXTBOX = crtTextBox.TipoTB.Texto;
            this.txtNomChq.ValidationMode = crtTextBox.ValidationModes.None;
            this.txtNomChq.ValidationText = "";
            this.txtNomChq.Visible = false;

            this.txtValorChq.BorderStyle = BorderStyle.FixedSingle;
            this.txtValorChq.Font = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.txtValorChq.Location = new Point(120, 7);
            this.txtValorChq.Name = "txtValorChq";
            this.txtValorChq.Size = new Size(100, 20);
            this.txtValorChq.TabIndex = 0;
            this.txtValorChq.TextAlign = HorizontalAlignment.Right;
            this.txtValorChq.Texto = "";
            this.txtValorChq.TIPOTEXTBOX = crtTextBox.TipoTB.Decimal;
            this.txtValorChq.ValidationMode = crtTextBox.ValidationModes.None;
            this.txtValorChq.ValidationText = "";
            this.txtValorChq.TextChanged += new EventHandler(this.txtValorChq_TextChanged);
            this.txtValorChq.KeyDown += new KeyEventHandler(this.txtValorChq_KeyDown);

            this.txtRucChq.BorderStyle = BorderStyle.FixedSingle;
            this.txtRucChq.Font = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.txtRucChq.Location = new Point(120, 113);
            this.txtRucChq.Name = "txtRucChq";
            this.txtRucChq.ReadOnly = true;
            this.txtRucChq.Size = new Size(129, 20);
            this.txtRucChq.TabIndex = 7;
            this.txtRucChq.Texto = "";
            this.txtRucChq.TIPOTEXTBOX = crtTextBox.TipoTB.Numerico;
            this.txtRucChq.ValidationMode = crtTextBox.ValidationModes.None;
            this.txtRucChq.ValidationText = "";
            this.txtRucChq.KeyDown += new KeyEventHandler(this.txtRucChq_KeyDown);
            this.txtRucChq.KeyPress += new KeyPressEventHandler(this.txtRucChq_KeyPress);

            this.label13.AutoSize = true;
            this.label13.Font = new Font("Arial", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.label13.Location = new Point(20, 10);
            this.label13.Name = "label13";
            this.label13.Size = new Size(38, 14);
            this.label13.TabIndex = 1004;
            this.label13.Text = "Valor:";

            this.label11.AutoSize = true;
            this.label11.Font = new Font("Arial", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.label11.Location = new Point(18, 119);
            this.label11.Name = "label11";
            this.label11.Size = new Size(72, 14);
            this.label11.TabIndex = 1029;
            this.label11.Text = "Cédula/RUC:";

            this.txtNoChq.BorderStyle = BorderStyle.FixedSingle;
            this.txtNoChq.Font = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.txtNoChq.Location = new Point(348, 7);
            this.txtNoChq.Name = "txtNoChq";
            this.txtNoChq.Size = new Size(129, 20);
            this.txtNoChq.TabIndex = 1;
            this.txtNoChq.Texto = "";
            this.txtNoChq.TIPOTEXTBOX = crtTextBox.TipoTB.Numerico;
            this.txtNoChq.ValidationMode = crtTextBox.ValidationModes.None;
            this.txtNoChq.ValidationText = "";
            this.txtNoChq.KeyDown += new KeyEventHandler(this.txtNoChq_KeyDown);

            this.txtcuentaChq.BorderStyle = BorderStyle.FixedSingle;
            this.txtcuentaChq.Font = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.txtcuentaChq.Location = new Point(120, 60);
            this.txtcuentaChq.Name = "txtcuentaChq";
            this.txtcuentaChq.Size = new Size(129, 20);
            this.txtcuentaChq.TabIndex = 3;
            this.txtcuentaChq.Texto = "";
            this.txtcuentaChq.TIPOTEXTBOX = crtTextBox.TipoTB.Texto;
            this.txtcuentaChq.ValidationMode = crtTextBox.ValidationModes.None;
            this.txtcuentaChq.ValidationText = "";
            this.txtcuentaChq.KeyDown += new KeyEventHandler(this.txtcuentaChq_KeyDown);

            this.label14.AutoSize = true;
            this.label14.Font = new Font("Arial", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.label14.Location = new Point(272, 10);
            this.label14.Name = "label14";
            this.label14.Size = new Size(70, 14);
            this.label14.TabIndex = 1006;
            this.label14.Text = "No Cheque:";

            this.label18.AutoSize = true;
            this.label18.Font = new Font("Arial", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.label18.Location = new Point(18, 90);
            this.label18.Name = "label18";
            this.label18.Size = new Size(79, 14);
            this.label18.TabIndex = 1014;
            this.label18.Text = "Autorización:";

            this.cboBancoChq.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cboBancoChq.Font = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.cboBancoChq.FormattingEnabled = true;
            this.cboBancoChq.Location = new Point(120, 32);
            this.cboBancoChq.Name = "cboBancoChq";
            this.cboBancoChq.Size = new Size(357, 22);
            this.cboBancoChq.TabIndex = 2;
            this.cboBancoChq.KeyDown += new KeyEventHandler(this.cboBancoChq_KeyDown);

            this.txtAutorizacionChq.BorderStyle = BorderStyle.FixedSingle;
            this.txtAutorizacionChq.Font = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.txtAutorizacionChq.Location = new Point(120, 87);
            this.txtAutorizacionChq.Name = "txtAutorizacionChq";
            this.txtAutorizacionChq.Size = new Size(129, 20);
            this.txtAutorizacionChq.TabIndex = 5;
            this.txtAutorizacionChq.Texto = "";
            this.txtAutorizacionChq.TIPOTEXTBOX = crtTextBox.TipoTB.Texto;
            this.txtAutorizacionChq.ValidationMode = crtTextBox.ValidationModes.None;
            this.txtAutorizacionChq.ValidationText = "";
            this.txtAutorizacionChq.KeyDown += new KeyEventHandler(this.txtAutorizacionChq_KeyDown);

            this.label15.AutoSize = true;
            this.label15.Font = new Font("Arial", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.label15.Location = new Point(18, 39);
            this.label15.Name = "label15";
            this.label15.Size = new Size(50, 14);
            this.label15.TabIndex = 1008;
            this.label15.Text = "Bancos:";

            this.label17.AutoSize = true;
            this.label17.Font = new Font("Arial", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.label17.Location = new Point(271, 65);
            this.label17.Name = "label17";
            this.label17.Size = new Size(57, 14);
            this.label17.TabIndex = 1012;
            this.label17.Text = "Teléfono:";

            this.label16.AutoSize = true;
            this.label16.Font = new Font("Arial", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.label16.Location = new Point(18, 65);
            this.label16.Name = "label16";
            this.label16.Size = new Size(49, 14);
            this.label16.TabIndex = 1010;
            this.label16.Text = "Cuenta:";

            this.txtTelefonoChq.BorderStyle = BorderStyle.FixedSingle;
            this.txtTelefonoChq.Font = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.txtTelefonoChq.Location = new Point(348, 60);
            this.txtTelefonoChq.Name = "txtTelefonoChq";
            this.txtTelefonoChq.Size = new Size(129, 20);
            this.txtTelefonoChq.TabIndex = 4;
            this.txtTelefonoChq.Texto = "";
            this.txtTelefonoChq.TIPOTEXTBOX = crtTextBox.TipoTB.Numerico;
            this.txtTelefonoChq.ValidationMode = crtTextBox.ValidationModes.None;
            this.txtTelefonoChq.ValidationText = "";
            this.txtTelefonoChq.KeyDown += new KeyEventHandler(this.txtTelefonoChq_KeyDown);

            this.tabtarcredito.Controls.Add(this.pTarjetas);
            this.tabtarcredito.Location = new Point(4, 24);
            this.tabtarcredito.Name = "tabtarcredito";
            this.tabtarcredito.Padding = new Padding(3);
            this.tabtarcredito.Size = new Size(522, 243);
            this.tabtarcredito.TabIndex = 1;
            this.tabtarcredito.Text = "Tarjetas";
            this.tabtarcredito.UseVisualStyleBackColor = true;

            this.pTarjetas.Controls.Add(this.label44);
            this.pTarjetas.Controls.Add(this.txtCodAutorizacion);
            this.pTarjetas.Controls.Add(this.groupBox1);
            this.pTarjetas.Controls.Add(this.chVoucherManual);
            this.pTarjetas.Controls.Add(this.label26);
            this.pTarjetas.Controls.Add(this.label24);
            this.pTarjetas.Controls.Add(this.txtNoTarjeta);
            this.pTarjetas.Controls.Add(this.txtvalortarjeta);
            this.pTarjetas.Dock = DockStyle.Fill;
            this.pTarjetas.Font = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.pTarjetas.Location = new Point(3, 3);
            this.pTarjetas.Name = "pTarjetas";
            this.pTarjetas.Size = new Size(516, 237);
            this.pTarjetas.TabIndex = 0;

            this.label44.AutoSize = true;
            this.label44.Font = new Font("Arial", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.label44.Location = new Point(11, 33);
            this.label44.Name = "label44";
            this.label44.Size = new Size(107, 14);
            this.label44.TabIndex = 1036;
            this.label44.Text = "Cod. Autorización:";

            this.txtCodAutorizacion.BorderStyle = BorderStyle.FixedSingle;
            this.txtCodAutorizacion.Font = new Font("Arial", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.txtCodAutorizacion.Location = new Point(124, 33);
            this.txtCodAutorizacion.MaxLength = 4;
            this.txtCodAutorizacion.Name = "txtCodAutorizacion";
            this.txtCodAutorizacion.Size = new Size(79, 20);
            this.txtCodAutorizacion.TabIndex = 2;
            this.txtCodAutorizacion.TextAlign = HorizontalAlignment.Right;
            this.txtCodAutorizacion.Texto = "";
            this.txtCodAutorizacion.TIPOTEXTBOX = crtTextBox.TipoTB.NumEntero;
            this.txtCodAutorizacion.ValidationMode = crtTextBox.ValidationModes.None;
            this.txtCodAutorizacion.ValidationText = "";
            this.txtCodAutorizacion.KeyDown += new KeyEventHandler(this.txtCodAutorizacion_KeyDown);

            this.groupBox1.BackColor = Color.White;
            this.groupBox1.Controls.Add(this.lblSD_Seguridad);
            this.groupBox1.Controls.Add(this.txt_SDSeguridad);
            this.groupBox1.Controls.Add(this.btnPagarTar);
            this.groupBox1.Controls.Add(this.lblminimotarjeta);
            this.groupBox1.Controls.Add(this.label70);
            this.groupBox1.Controls.Add(this.lbliva);
            this.groupBox1.Controls.Add(this.label71);
            this.groupBox1.Controls.Add(this.lblbase12);
            this.groupBox1.Controls.Add(this.label69);
            this.groupBox1.Controls.Add(this.lblbase0);
            this.groupBox1.Controls.Add(this.label67);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.cboBancoTar);
            this.groupBox1.Controls.Add(this.label21);
            this.groupBox1.Controls.Add(this.label66);
            this.groupBox1.Controls.Add(this.txtTarjetaManual);
            this.groupBox1.Controls.Add(this.cboTarjeta);
            this.groupBox1.Controls.Add(this.txtTelefonoTar);
            this.groupBox1.Controls.Add(this.cboTarAutomatico);
            this.groupBox1.Controls.Add(this.label22);
            this.groupBox1.Controls.Add(this.label20);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.txtNoVoucher);
            this.groupBox1.Controls.Add(this.dtValidezTar);
            this.groupBox1.Controls.Add(this.cboplazo);
            this.groupBox1.Controls.Add(this.txtAutorizacionTar);
            this.groupBox1.Controls.Add(this.label25);
            this.groupBox1.Controls.Add(this.label19);
            this.groupBox1.Controls.Add(this.cbotipocredito);
            this.groupBox1.Controls.Add(this.label23);
            this.groupBox1.Controls.Add(this.txtLoteTar);
            this.groupBox1.Enabled = false;
            this.groupBox1.Location = new Point(6, 57);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(502, 177);
            this.groupBox1.TabIndex = 4;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "DatosVoucher";

            this.lblSD_Seguridad.AutoSize = true;
            this.lblSD_Seguridad.Font = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.lblSD_Seguridad.Location = new Point(199, 96);
            this.lblSD_Seguridad.Name = "lblSD_Seguridad";
            this.lblSD_Seguridad.Size = new Size(29, 14);
            this.lblSD_Seguridad.TabIndex = 1050;
            this.lblSD_Seguridad.Text = "Seg:";
            this.lblSD_Seguridad.Visible = false;

            this.txt_SDSeguridad.Location = new Point(234, 93);
            this.txt_SDSeguridad.Name = "txt_SDSeguridad";
            this.txt_SDSeguridad.PasswordChar = '*';
            this.txt_SDSeguridad.Size = new Size(30, 20);
            this.txt_SDSeguridad.TabIndex = 1049;
            this.txt_SDSeguridad.Visible = false;
            this.txt_SDSeguridad.KeyDown += new KeyEventHandler(this.txt_SDSeguridad_KeyDown);

            this.btnPagarTar.FlatAppearance.BorderColor = Color.White;
            this.btnPagarTar.FlatAppearance.BorderSize = 0;
            this.btnPagarTar.FlatAppearance.MouseDownBackColor = Color.Silver;
            this.btnPagarTar.FlatAppearance.MouseOverBackColor = Color.Transparent;
            this.btnPagarTar.FlatStyle = FlatStyle.Flat;
            this.btnPagarTar.Font = new Font("Arial", 6.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.btnPagarTar.ForeColor = Color.FromArgb(0, 73, 153);
            ((ButtonBase)this.btnPagarTar).Image = (Image)resources.GetObject("btnPagarTar.Image");
            this.btnPagarTar.ImageAlign = ContentAlignment.TopCenter;
            this.btnPagarTar.Location = new Point(434, 122);
            this.btnPagarTar.Name = "btnPagarTar";
            this.btnPagarTar.Size = new Size(67, 50);
            this.btnPagarTar.TabIndex = 1048;
            this.btnPagarTar.Tag = "";
            this.btnPagarTar.Text = "PAGAR";
            this.btnPagarTar.TextAlign = ContentAlignment.BottomCenter;
            this.btnPagarTar.TextImageRelation = TextImageRelation.ImageAboveText;
            btnPagarTar.TIPOIMAGEN = modControles.ctrButtonI.TipoImagen.PlusGreen;
            this.btnPagarTar.UseVisualStyleBackColor = true;

            this.lblminimotarjeta.AutoSize = true;
            this.lblminimotarjeta.Location = new Point(443, 16);
            this.lblminimotarjeta.Name = "lblminimotarjeta";
            this.lblminimotarjeta.Size = new Size(13, 14);
            this.lblminimotarjeta.TabIndex = 1047;
            this.lblminimotarjeta.Text = "0";

            this.label70.AutoSize = true;
            this.label70.Font = new Font("Arial", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.label70.Location = new Point(313, 16);
            this.label70.Name = "label70";
            this.label70.Size = new Size(91, 14);
            this.label70.TabIndex = 1046;
            this.label70.Text = "Mínimo Tarjeta:";

            this.lbliva.AutoSize = true;
            this.lbliva.Location = new Point(270, 16);
            this.lbliva.Name = "lbliva";
            this.lbliva.Size = new Size(13, 14);
            this.lbliva.TabIndex = 1045;
            this.lbliva.Text = "0";

            this.label71.AutoSize = true;
            this.label71.Font = new Font("Arial", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.label71.Location = new Point(239, 16);
            this.label71.Name = "label71";
            this.label71.Size = new Size(25, 14);
            this.label71.TabIndex = 1044;
            this.label71.Text = "Iva:";

            this.lblbase12.AutoSize = true;
            this.lblbase12.Location = new Point(184, 16);
            this.lblbase12.Name = "lblbase12";
            this.lblbase12.Size = new Size(13, 14);
            this.lblbase12.TabIndex = 1043;
            this.lblbase12.Text = "0";

            this.label69.AutoSize = true;
            this.label69.Font = new Font("Arial", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.label69.Location = new Point(127, 16);
            this.label69.Name = "label69";
            this.label69.Size = new Size(52, 14);
            this.label69.TabIndex = 1042;
            this.label69.Text = "Base 12:";

            this.lblbase0.AutoSize = true;
            this.lblbase0.Location = new Point(79, 16);
            this.lblbase0.Name = "lblbase0";
            this.lblbase0.Size = new Size(13, 14);
            this.lblbase0.TabIndex = 1041;
            this.lblbase0.Text = "0";

            this.label67.AutoSize = true;
            this.label67.Font = new Font("Arial", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.label67.Location = new Point(32, 16);
            this.label67.Name = "label67";
            this.label67.Size = new Size(46, 14);
            this.label67.TabIndex = 1040;
            this.label67.Text = "Base 0:";

            this.label2.AutoSize = true;
            this.label2.Font = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.label2.Location = new Point(1, 93);
            this.label2.Name = "label2";
            this.label2.Size = new Size(58, 14);
            this.label2.TabIndex = 1039;
            this.label2.Text = "No Tarjeta:";

            this.cboBancoTar.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cboBancoTar.Font = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.cboBancoTar.FormattingEnabled = true;
            this.cboBancoTar.Items.AddRange(new object[] { "TAR CREDITO" });
            this.cboBancoTar.Location = new Point(71, 38);
            this.cboBancoTar.Name = "cboBancoTar";
            this.cboBancoTar.Size = new Size(193, 22);
            this.cboBancoTar.TabIndex = 0;
            this.cboBancoTar.SelectedIndexChanged += new EventHandler(this.cboBancoTar_SelectedIndexChanged);
            this.cboBancoTar.KeyDown += new KeyEventHandler(this.cboBancoTar_KeyDown);

            this.label21.AutoSize = true;
            this.label21.Font = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.label21.Location = new Point(277, 96);
            this.label21.Name = "label21";
            this.label21.Size = new Size(67, 14);
            this.label21.TabIndex = 1010;
            this.label21.Text = "No Voucher:";

            this.label66.AutoSize = true;
            this.label66.Font = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.label66.Location = new Point(2, 41);
            this.label66.Name = "label66";
            this.label66.Size = new Size(41, 14);
            this.label66.TabIndex = 1037;
            this.label66.Text = "Banco:";

            this.txtTarjetaManual.Location = new Point(71, 93);
            this.txtTarjetaManual.Name = "txtTarjetaManual";
            this.txtTarjetaManual.Size = new Size(121, 20);
            this.txtTarjetaManual.TabIndex = 4;
            this.txtTarjetaManual.KeyDown += new KeyEventHandler(this.txtTarjetaManual_KeyDown);
            this.txtTarjetaManual.KeyPress += new KeyPressEventHandler(this.txtTarjetaManual_KeyPress);

            this.cboTarjeta.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cboTarjeta.Font = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.cboTarjeta.FormattingEnabled = true;
            this.cboTarjeta.Location = new Point(280, 38);
            this.cboTarjeta.Name = "cboTarjeta";
            this.cboTarjeta.Size = new Size(153, 22);
            this.cboTarjeta.TabIndex = 1;
            this.cboTarjeta.SelectedIndexChanged += new EventHandler(this.cboTarjeta_SelectedIndexChanged);
            this.cboTarjeta.KeyDown += new KeyEventHandler(this.cboTarjeta_KeyDown);

            this.txtTelefonoTar.BorderStyle = BorderStyle.FixedSingle;
            this.txtTelefonoTar.Font = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.txtTelefonoTar.Location = new Point(311, 149);
            this.txtTelefonoTar.Name = "txtTelefonoTar";
            this.txtTelefonoTar.Size = new Size(121, 20);
            this.txtTelefonoTar.TabIndex = 9;
            this.txtTelefonoTar.Texto = "";
            this.txtTelefonoTar.TIPOTEXTBOX = crtTextBox.TipoTB.Numerico;
            this.txtTelefonoTar.ValidationMode = crtTextBox.ValidationModes.None;
            this.txtTelefonoTar.ValidationText = "";
            this.txtTelefonoTar.KeyDown += new KeyEventHandler(this.txtTelefonoTar_KeyDown);
            this.txtTelefonoTar.KeyPress += new KeyPressEventHandler(this.txtvalortarjeta_KeyPress);

            this.cboTarAutomatico.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cboTarAutomatico.Font = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.cboTarAutomatico.FormattingEnabled = true;
            this.cboTarAutomatico.Items.AddRange(new object[] { "TAR CREDITO" });
            this.cboTarAutomatico.Location = new Point(281, 38);
            this.cboTarAutomatico.Name = "cboTarAutomatico";
            this.cboTarAutomatico.Size = new Size(153, 22);
            this.cboTarAutomatico.TabIndex = 2;
            this.cboTarAutomatico.Visible = false;

            this.label22.AutoSize = true;
            this.label22.Font = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.label22.Location = new Point(278, 74);
            this.label22.Name = "label22";
            this.label22.Size = new Size(36, 14);
            this.label22.TabIndex = 1008;
            this.label22.Text = "Plazo:";

            this.label20.AutoSize = true;
            this.label20.Font = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.label20.Location = new Point(278, 122);
            this.label20.Name = "label20";
            this.label20.Size = new Size(71, 14);
            this.label20.TabIndex = 1018;
            this.label20.Text = "Autorización:";

            this.label1.AutoSize = true;
            this.label1.Font = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.label1.Location = new Point(1, 70);
            this.label1.Name = "label1";
            this.label1.Size = new Size(67, 14);
            this.label1.TabIndex = 1032;
            this.label1.Text = "Tipo Crédito:";

            this.txtNoVoucher.BorderStyle = BorderStyle.FixedSingle;
            this.txtNoVoucher.Font = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.txtNoVoucher.Location = new Point(374, 94);
            this.txtNoVoucher.Name = "txtNoVoucher";
            this.txtNoVoucher.Size = new Size(58, 20);
            this.txtNoVoucher.TabIndex = 5;
            this.txtNoVoucher.TextAlign = HorizontalAlignment.Right;
            this.txtNoVoucher.Texto = "";
            this.txtNoVoucher.TIPOTEXTBOX = crtTextBox.TipoTB.NumDecimal;
            this.txtNoVoucher.ValidationMode = crtTextBox.ValidationModes.None;
            this.txtNoVoucher.ValidationText = "";
            this.txtNoVoucher.KeyDown += new KeyEventHandler(this.txtNoVoucher_KeyDown);
            this.txtNoVoucher.KeyPress += new KeyPressEventHandler(this.txtvalortarjeta_KeyPress);
            this.txtNoVoucher.KeyUp += new KeyEventHandler(this.txtNoVoucher_KeyUp);

            this.dtValidezTar.CustomFormat = "yyyy/MM";
            this.dtValidezTar.Font = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.dtValidezTar.Format = DateTimePickerFormat.Custom;
            this.dtValidezTar.Location = new Point(71, 148);
            this.dtValidezTar.Name = "dtValidezTar";
            this.dtValidezTar.Size = new Size(62, 20);
            this.dtValidezTar.TabIndex = 8;
            this.dtValidezTar.KeyDown += new KeyEventHandler(this.dtValidezTar_KeyDown);
            this.dtValidezTar.KeyPress += new KeyPressEventHandler(this.txtvalortarjeta_KeyPress);

            this.cboplazo.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cboplazo.Font = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.cboplazo.FormattingEnabled = true;
            this.cboplazo.Location = new Point(374, 66);
            this.cboplazo.Name = "cboplazo";
            this.cboplazo.Size = new Size(59, 22);
            this.cboplazo.TabIndex = 3;
            this.cboplazo.SelectedIndexChanged += new EventHandler(this.cboplazo_SelectedIndexChanged);
            this.cboplazo.KeyDown += new KeyEventHandler(this.cboplazo_KeyDown);

            this.txtAutorizacionTar.BorderStyle = BorderStyle.FixedSingle;
            this.txtAutorizacionTar.Font = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.txtAutorizacionTar.Location = new Point(374, 122);
            this.txtAutorizacionTar.Name = "txtAutorizacionTar";
            this.txtAutorizacionTar.Size = new Size(58, 20);
            this.txtAutorizacionTar.TabIndex = 7;
            this.txtAutorizacionTar.Texto = "";
            this.txtAutorizacionTar.TIPOTEXTBOX = crtTextBox.TipoTB.Texto;
            this.txtAutorizacionTar.ValidationMode = crtTextBox.ValidationModes.None;
            this.txtAutorizacionTar.ValidationText = "";
            this.txtAutorizacionTar.KeyDown += new KeyEventHandler(this.txtAutorizacionTar_KeyDown);
            this.txtAutorizacionTar.KeyPress += new KeyPressEventHandler(this.txtvalortarjeta_KeyPress);

            this.label25.AutoSize = true;
            this.label25.Font = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.label25.Location = new Point(1, 120);
            this.label25.Name = "label25";
            this.label25.Size = new Size(31, 14);
            this.label25.TabIndex = 1022;
            this.label25.Text = "Lote:";

            this.label19.AutoSize = true;
            this.label19.Font = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.label19.Location = new Point(1, 151);
            this.label19.Name = "label19";
            this.label19.Size = new Size(45, 14);
            this.label19.TabIndex = 1017;
            this.label19.Text = "Validez:";

            this.cbotipocredito.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbotipocredito.Font = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.cbotipocredito.FormattingEnabled = true;
            this.cbotipocredito.Location = new Point(71, 67);
            this.cbotipocredito.Name = "cbotipocredito";
            this.cbotipocredito.Size = new Size(193, 22);
            this.cbotipocredito.TabIndex = 2;
            this.cbotipocredito.SelectedIndexChanged += new EventHandler(this.cbotipocredito_SelectedIndexChanged);
            this.cbotipocredito.KeyDown += new KeyEventHandler(this.cbotipocredito_KeyDown);
            this.cbotipocredito.KeyPress += new KeyPressEventHandler(this.txtvalortarjeta_KeyPress);

            this.label23.AutoSize = true;
            this.label23.Font = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.label23.Location = new Point(252, 154);
            this.label23.Name = "label23";
            this.label23.Size = new Size(51, 14);
            this.label23.TabIndex = 1020;
            this.label23.Text = "Teléfono:";

            this.txtLoteTar.BorderStyle = BorderStyle.FixedSingle;
            this.txtLoteTar.Font = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.txtLoteTar.Location = new Point(71, 118);
            this.txtLoteTar.Name = "txtLoteTar";
            this.txtLoteTar.Size = new Size(58, 20);
            this.txtLoteTar.TabIndex = 6;
            this.txtLoteTar.TextAlign = HorizontalAlignment.Right;
            this.txtLoteTar.Texto = "";
            this.txtLoteTar.TIPOTEXTBOX = crtTextBox.TipoTB.NumDecimal;
            this.txtLoteTar.ValidationMode = crtTextBox.ValidationModes.None;
            this.txtLoteTar.ValidationText = "";
            this.txtLoteTar.KeyDown += new KeyEventHandler(this.txtLoteTar_KeyDown);
            this.txtLoteTar.KeyPress += new KeyPressEventHandler(this.txtvalortarjeta_KeyPress);

            this.chVoucherManual.AutoSize = true;
            this.chVoucherManual.Font = new Font("Arial", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.chVoucherManual.Location = new Point(251, 35);
            this.chVoucherManual.Name = "chVoucherManual";
            this.chVoucherManual.Size = new Size(130, 18);
            this.chVoucherManual.TabIndex = 3;
            this.chVoucherManual.Text = "Es Voucher Manual";
            this.chVoucherManual.UseVisualStyleBackColor = true;
            this.chVoucherManual.CheckedChanged += new EventHandler(this.chVoucherManual_CheckedChanged);
            this.chVoucherManual.KeyDown += new KeyEventHandler(this.chVoucherManual_KeyDown);

            this.label26.AutoSize = true;
            this.label26.Font = new Font("Arial", 8F, FontStyle.Bold);
            this.label26.ForeColor = Color.Red;
            this.label26.Location = new Point(162, 10);
            this.label26.Name = "label26";
            this.label26.Size = new Size(90, 14);
            this.label26.TabIndex = 1024;
            this.label26.Text = "Deslice Tarjeta:";

            this.label24.AutoSize = true;
            this.label24.Font = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.label24.Location = new Point(11, 8);
            this.label24.Name = "label24";
            this.label24.Size = new Size(35, 14);
            this.label24.TabIndex = 0;
            this.label24.Text = "Valor:";

            this.txtNoTarjeta.BackColor = Color.LightBlue;
            this.txtNoTarjeta.BorderStyle = BorderStyle.FixedSingle;
            this.txtNoTarjeta.Font = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.txtNoTarjeta.ForeColor = Color.White;
            this.txtNoTarjeta.Location = new Point(254, 8);
            this.txtNoTarjeta.Name = "txtNoTarjeta";
            this.txtNoTarjeta.Size = new Size(254, 20);
            this.txtNoTarjeta.TabIndex = 1;
            this.txtNoTarjeta.MultilineChanged += new EventHandler(this.txtNoTarjeta_MultilineChanged);
            this.txtNoTarjeta.KeyPress += new KeyPressEventHandler(this.txtNoTarjeta_KeyPress);

            this.txtvalortarjeta.BorderStyle = BorderStyle.FixedSingle;
            this.txtvalortarjeta.Font = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.txtvalortarjeta.Location = new Point(53, 7);
            this.txtvalortarjeta.Name = "txtvalortarjeta";
            this.txtvalortarjeta.Size = new Size(86, 20);
            this.txtvalortarjeta.TabIndex = 0;
            this.txtvalortarjeta.TextAlign = HorizontalAlignment.Right;
            this.txtvalortarjeta.Texto = "";
            this.txtvalortarjeta.TIPOTEXTBOX = crtTextBox.TipoTB.Decimal;
            this.txtvalortarjeta.ValidationMode = crtTextBox.ValidationModes.None;
            this.txtvalortarjeta.ValidationText = "";
            this.txtvalortarjeta.TextChanged += new EventHandler(this.txtvalortarjeta_TextChanged);
            this.txtvalortarjeta.KeyDown += new KeyEventHandler(this.txtvalortarjeta_KeyDown);
            this.txtvalortarjeta.KeyPress += new KeyPressEventHandler(this.txtvalortarjeta_KeyPress);

            // Convenio tab
            this.tabConvenio.Controls.Add(this.pConvenio);
            this.tabConvenio.Location = new Point(4, 24);
            this.tabConvenio.Name = "tabConvenio";
            this.tabConvenio.Padding = new Padding(3);
            this.tabConvenio.Size = new Size(522, 243);
            this.tabConvenio.TabIndex = 3;
            this.tabConvenio.Text = "Convenio";
            this.tabConvenio.UseVisualStyleBackColor = true;

            this.pConvenio.BackColor = Color.White;
            this.pConvenio.Controls.Add(this.lblmsgcorporatvo);
            this.pConvenio.Controls.Add(this.btnpedirautorizacion);
            this.pConvenio.Controls.Add(this.cmbPlazo);
            this.pConvenio.Controls.Add(this.lblPlazo);
            this.pConvenio.Controls.Add(this.btnPagarCon);
            this.pConvenio.Controls.Add(this.label39);
            this.pConvenio.Controls.Add(this.cboConvenios);
            this.pConvenio.Controls.Add(this.label38);
            this.pConvenio.Controls.Add(this.txtDscAdicional);
            this.pConvenio.Controls.Add(this.label37);
            this.pConvenio.Controls.Add(this.txtRecargo);
            this.pConvenio.Controls.Add(this.label36);
            this.pConvenio.Controls.Add(this.txtAutConvenio);
            this.pConvenio.Controls.Add(this.label35);
            this.pConvenio.Controls.Add(this.txtCopago);
            this.pConvenio.Controls.Add(this.label33);
            this.pConvenio.Controls.Add(this.txtDeducible);
            this.pConvenio.Controls.Add(this.label32);
            this.pConvenio.Controls.Add(this.txtValorConv);
            this.pConvenio.Controls.Add(this.lblCredito);
            this.pConvenio.Controls.Add(this.txtAutMatriz);
            this.pConvenio.Dock = DockStyle.Fill;
            this.pConvenio.Location = new Point(3, 3);
            this.pConvenio.Name = "pConvenio";
            this.pConvenio.Size = new Size(516, 237);
            this.pConvenio.TabIndex = 0;

            this.lblmsgcorporatvo.Font = new Font("Arial", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.lblmsgcorporatvo.Location = new Point(208, 195);
            this.lblmsgcorporatvo.Name = "lblmsgcorporatvo";
            this.lblmsgcorporatvo.Size = new Size(244, 18);
            this.lblmsgcorporatvo.TabIndex = 1059;
            this.lblmsgcorporatvo.Visible = false;

            this.btnpedirautorizacion.Enabled = false;
            this.btnpedirautorizacion.FlatAppearance.BorderColor = Color.White;
            this.btnpedirautorizacion.FlatAppearance.BorderSize = 0;
            this.btnpedirautorizacion.FlatAppearance.MouseDownBackColor = Color.Silver;
            this.btnpedirautorizacion.FlatAppearance.MouseOverBackColor = Color.Transparent;
            this.btnpedirautorizacion.FlatStyle = FlatStyle.Flat;
            this.btnpedirautorizacion.Font = new Font("Arial", 6.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.btnpedirautorizacion.ForeColor = Color.FromArgb(0, 73, 153);
            ((ButtonBase)this.btnpedirautorizacion).Image = (Image)resources.GetObject("btnpedirautorizacion.Image");
            this.btnpedirautorizacion.ImageAlign = ContentAlignment.TopCenter;
            this.btnpedirautorizacion.Location = new Point(88, 185);
            this.btnpedirautorizacion.Name = "btnpedirautorizacion";
            this.btnpedirautorizacion.Size = new Size(75, 50);
            this.btnpedirautorizacion.TabIndex = 1058;
            this.btnpedirautorizacion.Tag = "";
            this.btnpedirautorizacion.Text = "AUTORIZA";
            this.btnpedirautorizacion.TextAlign = ContentAlignment.BottomCenter;
            this.btnpedirautorizacion.TextImageRelation = TextImageRelation.ImageAboveText;
            btnpedirautorizacion.TIPOIMAGEN = modControles.ctrButtonI.TipoImagen.Add;
            this.btnpedirautorizacion.UseVisualStyleBackColor = true;

            this.cmbPlazo.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbPlazo.FormattingEnabled = true;
            this.cmbPlazo.Location = new Point(343, 152);
            this.cmbPlazo.Name = "cmbPlazo";
            this.cmbPlazo.Size = new Size(129, 23);
            this.cmbPlazo.TabIndex = 1054;
            this.cmbPlazo.Visible = false;

            this.lblPlazo.AutoSize = true;
            this.lblPlazo.Font = new Font("Arial", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.lblPlazo.Location = new Point(250, 156);
            this.lblPlazo.Name = "lblPlazo";
            this.lblPlazo.Size = new Size(39, 14);
            this.lblPlazo.TabIndex = 1053;
            this.lblPlazo.Text = "Plazo:";
            this.lblPlazo.Visible = false;

            this.btnPagarCon.FlatAppearance.BorderColor = Color.White;
            this.btnPagarCon.FlatAppearance.BorderSize = 0;
            this.btnPagarCon.FlatAppearance.MouseDownBackColor = Color.Silver;
            this.btnPagarCon.FlatAppearance.MouseOverBackColor = Color.Transparent;
            this.btnPagarCon.FlatStyle = FlatStyle.Flat;
            this.btnPagarCon.Font = new Font("Arial", 6.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.btnPagarCon.ForeColor = Color.FromArgb(0, 73, 153);
            ((ButtonBase)this.btnPagarCon).Image = (Image)resources.GetObject("btnPagarCon.Image");
            this.btnPagarCon.ImageAlign = ContentAlignment.TopCenter;
            this.btnPagarCon.Location = new Point(15, 184);
            this.btnPagarCon.Name = "btnPagarCon";
            this.btnPagarCon.Size = new Size(67, 50);
            this.btnPagarCon.TabIndex = 1049;
            this.btnPagarCon.Tag = "";
            this.btnPagarCon.Text = "PAGAR";
            this.btnPagarCon.TextAlign = ContentAlignment.BottomCenter;
            this.btnPagarCon.TextImageRelation = TextImageRelation.ImageAboveText;
            btnPagarCon.TIPOIMAGEN = modControles.ctrButtonI.TipoImagen.PlusGreen;
            this.btnPagarCon.UseVisualStyleBackColor = true;

            this.label39.AutoSize = true;
            this.label39.Font = new Font("Arial", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.label39.Location = new Point(20, 23);
            this.label39.Name = "label39";
            this.label39.Size = new Size(62, 14);
            this.label39.TabIndex = 1033;
            this.label39.Text = "Convenio:";

            this.cboConvenios.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cboConvenios.Font = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.cboConvenios.FormattingEnabled = true;
            this.cboConvenios.Location = new Point(110, 20);
            this.cboConvenios.Name = "cboConvenios";
            this.cboConvenios.Size = new Size(362, 22);
            this.cboConvenios.TabIndex = 1;
            this.cboConvenios.SelectedIndexChanged += new EventHandler(this.cboConvenios_SelectedIndexChanged);
            this.cboConvenios.KeyDown += new KeyEventHandler(this.cboConvenios_KeyDown);

            this.label38.AutoSize = true;
            this.label38.Font = new Font("Arial", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.label38.Location = new Point(19, 152);
            this.label38.Name = "label38";
            this.label38.Size = new Size(86, 14);
            this.label38.TabIndex = 1030;
            this.label38.Text = "Dsc. Adicional:";

            this.txtDscAdicional.BorderStyle = BorderStyle.FixedSingle;
            this.txtDscAdicional.Font = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.txtDscAdicional.Location = new Point(110, 150);
            this.txtDscAdicional.Name = "txtDscAdicional";
            this.txtDscAdicional.Size = new Size(129, 20);
            this.txtDscAdicional.TabIndex = 8;
            this.txtDscAdicional.TextAlign = HorizontalAlignment.Right;
            this.txtDscAdicional.Texto = "";
            this.txtDscAdicional.TIPOTEXTBOX = crtTextBox.TipoTB.Decimal;
            this.txtDscAdicional.ValidationMode = crtTextBox.ValidationModes.None;
            this.txtDscAdicional.ValidationText = "";
            this.txtDscAdicional.KeyDown += new KeyEventHandler(this.txtDscAdicional_KeyDown);

            this.label37.AutoSize = true;
            this.label37.Font = new Font("Arial", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.label37.Location = new Point(250, 119);
            this.label37.Name = "label37";
            this.label37.Size = new Size(55, 14);
            this.label37.TabIndex = 1028;
            this.label37.Text = "Recargo:";

            this.txtRecargo.BorderStyle = BorderStyle.FixedSingle;
            this.txtRecargo.Font = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.txtRecargo.Location = new Point(343, 117);
            this.txtRecargo.Name = "txtRecargo";
            this.txtRecargo.Size = new Size(129, 20);
            this.txtRecargo.TabIndex = 7;
            this.txtRecargo.TextAlign = HorizontalAlignment.Right;
            this.txtRecargo.Texto = "";
            this.txtRecargo.TIPOTEXTBOX = crtTextBox.TipoTB.Decimal;
            this.txtRecargo.ValidationMode = crtTextBox.ValidationModes.None;
            this.txtRecargo.ValidationText = "";
            this.txtRecargo.KeyDown += new KeyEventHandler(this.txtRecargo_KeyDown);

            this.label36.AutoSize = true;
            this.label36.Font = new Font("Arial", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.label36.Location = new Point(250, 88);
            this.label36.Name = "label36";
            this.label36.Size = new Size(87, 14);
            this.label36.TabIndex = 1026;
            this.label36.Text = "Aut. Convenio:";

            this.txtAutConvenio.BorderStyle = BorderStyle.FixedSingle;
            this.txtAutConvenio.Font = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.txtAutConvenio.Location = new Point(343, 85);
            this.txtAutConvenio.Name = "txtAutConvenio";
            this.txtAutConvenio.Size = new Size(129, 20);
            this.txtAutConvenio.TabIndex = 5;
            this.txtAutConvenio.TextAlign = HorizontalAlignment.Right;
            this.txtAutConvenio.Texto = "";
            this.txtAutConvenio.TIPOTEXTBOX = crtTextBox.TipoTB.NumDecimal;
            this.txtAutConvenio.ValidationMode = crtTextBox.ValidationModes.None;
            this.txtAutConvenio.ValidationText = "";
            this.txtAutConvenio.KeyDown += new KeyEventHandler(this.txtAutConvenio_KeyDown);

            this.label35.AutoSize = true;
            this.label35.Font = new Font("Arial", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.label35.Location = new Point(20, 119);
            this.label35.Name = "label35";
            this.label35.Size = new Size(52, 14);
            this.label35.TabIndex = 1024;
            this.label35.Text = "Copago:";

            this.txtCopago.BorderStyle = BorderStyle.FixedSingle;
            this.txtCopago.Font = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.txtCopago.Location = new Point(110, 117);
            this.txtCopago.Name = "txtCopago";
            this.txtCopago.Size = new Size(129, 20);
            this.txtCopago.TabIndex = 6;
            this.txtCopago.TextAlign = HorizontalAlignment.Right;
            this.txtCopago.Texto = "";
            this.txtCopago.TIPOTEXTBOX = crtTextBox.TipoTB.Decimal;
            this.txtCopago.ValidationMode = crtTextBox.ValidationModes.None;
            this.txtCopago.ValidationText = "";
            this.txtCopago.KeyDown += new KeyEventHandler(this.txtCopago_KeyDown);

            this.label33.AutoSize = true;
            this.label33.Font = new Font("Arial", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.label33.Location = new Point(20, 87);
            this.label33.Name = "label33";
            this.label33.Size = new Size(64, 14);
            this.label33.TabIndex = 1022;
            this.label33.Text = "Deducible:";

            this.txtDeducible.BorderStyle = BorderStyle.FixedSingle;
            this.txtDeducible.Font = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.txtDeducible.Location = new Point(110, 85);
            this.txtDeducible.Name = "txtDeducible";
            this.txtDeducible.Size = new Size(129, 20);
            this.txtDeducible.TabIndex = 4;
            this.txtDeducible.TextAlign = HorizontalAlignment.Right;
            this.txtDeducible.Texto = "";
            this.txtDeducible.TIPOTEXTBOX = crtTextBox.TipoTB.Decimal;
            this.txtDeducible.ValidationMode = crtTextBox.ValidationModes.None;
            this.txtDeducible.ValidationText = "";
            this.txtDeducible.KeyDown += new KeyEventHandler(this.txtDeducible_KeyDown);

            this.label32.AutoSize = true;
            this.label32.Font = new Font("Arial", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.label32.Location = new Point(20, 55);
            this.label32.Name = "label32";
            this.label32.Size = new Size(38, 14);
            this.label32.TabIndex = 1019;
            this.label32.Text = "Valor:";

            this.txtValorConv.BorderStyle = BorderStyle.FixedSingle;
            this.txtValorConv.Font = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.txtValorConv.Location = new Point(110, 53);
            this.txtValorConv.Name = "txtValorConv";
            this.txtValorConv.Size = new Size(100, 20);
            this.txtValorConv.TabIndex = 2;
            this.txtValorConv.TextAlign = HorizontalAlignment.Right;
            this.txtValorConv.Texto = "";
            this.txtValorConv.TIPOTEXTBOX = crtTextBox.TipoTB.Decimal;
            this.txtValorConv.ValidationMode = crtTextBox.ValidationModes.None;
            this.txtValorConv.ValidationText = "";
            this.txtValorConv.TextChanged += new EventHandler(this.txtValorConv_TextChanged);
            this.txtValorConv.KeyDown += new KeyEventHandler(this.txtValorConv_KeyDown);

            this.lblCredito.AutoSize = true;
            this.lblCredito.Font = new Font("Arial", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
        }
    }
}
