namespace FormasPago
{
    partial class frm_retencion
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean resources.
        /// </summary>
        /// <param name="disposing">Indica si el recurso gestionado se debe liberar</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frm_retencion));
            this.pRetenciones = new System.Windows.Forms.Panel();
            this.lblCodIvaServicio = new modControles.ctrLabel(this.components);
            this.lblCodIvaBien = new modControles.ctrLabel(this.components);
            this.lblCodFuenteServicio = new modControles.ctrLabel(this.components);
            this.lblCodFuenteBien = new modControles.ctrLabel(this.components);
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.txtIvaServicio = new System.Windows.Forms.TextBox();
            this.lblivaServicio = new modControles.ctrLabel(this.components);
            this.txtFuenteServicio = new System.Windows.Forms.TextBox();
            this.lblfuenteServicio = new modControles.ctrLabel(this.components);
            this.ctrLabel14 = new modControles.ctrLabel(this.components);
            this.groupBox2 = new System.Windows.Forms.GroupBox();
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
            this.btnNuevo = new modControles.ctrButtonI(this.components);
            this.btnSalir = new modControles.ctrButtonI(this.components);
            this.ctrLabel8 = new modControles.ctrLabel(this.components);
            this.ctrLabel7 = new modControles.ctrLabel(this.components);
            this.ctrLabel6 = new modControles.ctrLabel(this.components);
            this.ctrLabel5 = new modControles.ctrLabel(this.components);
            this.ctrLabel4 = new modControles.ctrLabel(this.components);
            this.ctrLabel3 = new modControles.ctrLabel(this.components);
            this.ctrLabel2 = new modControles.ctrLabel(this.components);
            this.ctrLabel1 = new modControles.ctrLabel(this.components);
            this.dtAnioRet = new System.Windows.Forms.DateTimePicker();
            this.txtautorizacionret = new modControles.crtTextBox();
            this.cboTipoRet = new System.Windows.Forms.ComboBox();
            this.txtNoRet = new modControles.crtTextBox();
            this.txtNomRet = new modControles.crtTextBox();
            this.txtValorRet = new modControles.crtTextBox();
            this.txtRucRet = new modControles.crtTextBox();
            this.dtValidezRet = new System.Windows.Forms.DateTimePicker();
            this.pRetenciones.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // pRetenciones
            // 
            this.pRetenciones.BackColor = System.Drawing.Color.Transparent;
            this.pRetenciones.Controls.Add(this.lblCodIvaServicio);
            this.pRetenciones.Controls.Add(this.lblCodIvaBien);
            this.pRetenciones.Controls.Add(this.lblCodFuenteServicio);
            this.pRetenciones.Controls.Add(this.lblCodFuenteBien);
            this.pRetenciones.Controls.Add(this.groupBox1);
            this.pRetenciones.Controls.Add(this.chxNoExportador);
            this.pRetenciones.Controls.Add(this.chxExportador);
            this.pRetenciones.Controls.Add(this.ctrLabel10);
            this.pRetenciones.Controls.Add(this.ctrLabel9);
            this.pRetenciones.Controls.Add(this.chxFisica);
            this.pRetenciones.Controls.Add(this.chxElectronica);
            this.pRetenciones.Controls.Add(this.btnNuevo);
            this.pRetenciones.Controls.Add(this.btnSalir);
            this.pRetenciones.Controls.Add(this.ctrLabel8);
            this.pRetenciones.Controls.Add(this.ctrLabel7);
            this.pRetenciones.Controls.Add(this.ctrLabel6);
            this.pRetenciones.Controls.Add(this.ctrLabel5);
            this.pRetenciones.Controls.Add(this.ctrLabel4);
            this.pRetenciones.Controls.Add(this.ctrLabel3);
            this.pRetenciones.Controls.Add(this.ctrLabel2);
            this.pRetenciones.Controls.Add(this.ctrLabel1);
            this.pRetenciones.Controls.Add(this.dtAnioRet);
            this.pRetenciones.Controls.Add(this.txtautorizacionret);
            this.pRetenciones.Controls.Add(this.cboTipoRet);
            this.pRetenciones.Controls.Add(this.txtNoRet);
            this.pRetenciones.Controls.Add(this.txtNomRet);
            this.pRetenciones.Controls.Add(this.txtValorRet);
            this.pRetenciones.Controls.Add(this.txtRucRet);
            this.pRetenciones.Controls.Add(this.dtValidezRet);
            this.pRetenciones.Location = new System.Drawing.Point(4, 1);
            this.pRetenciones.Name = "pRetenciones";
            this.pRetenciones.Size = new System.Drawing.Size(455, 306);
            this.pRetenciones.TabIndex = 0;
            // 
            // lblCodIvaServicio
            // 
            this.lblCodIvaServicio.ASIGNARCOLOR = modControles.ctrLabel.ColorLabel.Azul;
            this.lblCodIvaServicio.AutoSize = true;
            this.lblCodIvaServicio.BackColor = System.Drawing.Color.Transparent;
            this.lblCodIvaServicio.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCodIvaServicio.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(73)))), ((int)(((byte)(153)))));
            this.lblCodIvaServicio.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.lblCodIvaServicio.Location = new System.Drawing.Point(375, 260);
            this.lblCodIvaServicio.Margin = new System.Windows.Forms.Padding(3);
            this.lblCodIvaServicio.Name = "lblCodIvaServicio";
            this.lblCodIvaServicio.Size = new System.Drawing.Size(48, 14);
            this.lblCodIvaServicio.TabIndex = 1054;
            this.lblCodIvaServicio.Text = "Fuente ";
            this.lblCodIvaServicio.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.lblCodIvaServicio.Visible = false;
            // 
            // lblCodIvaBien
            // 
            this.lblCodIvaBien.ASIGNARCOLOR = modControles.ctrLabel.ColorLabel.Azul;
            this.lblCodIvaBien.AutoSize = true;
            this.lblCodIvaBien.BackColor = System.Drawing.Color.Transparent;
            this.lblCodIvaBien.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCodIvaBien.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(73)))), ((int)(((byte)(153)))));
            this.lblCodIvaBien.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.lblCodIvaBien.Location = new System.Drawing.Point(301, 260);
            this.lblCodIvaBien.Margin = new System.Windows.Forms.Padding(3);
            this.lblCodIvaBien.Name = "lblCodIvaBien";
            this.lblCodIvaBien.Size = new System.Drawing.Size(48, 14);
            this.lblCodIvaBien.TabIndex = 1053;
            this.lblCodIvaBien.Text = "Fuente ";
            this.lblCodIvaBien.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.lblCodIvaBien.Visible = false;
            // 
            // lblCodFuenteServicio
            // 
            this.lblCodFuenteServicio.ASIGNARCOLOR = modControles.ctrLabel.ColorLabel.Azul;
            this.lblCodFuenteServicio.AutoSize = true;
            this.lblCodFuenteServicio.BackColor = System.Drawing.Color.Transparent;
            this.lblCodFuenteServicio.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCodFuenteServicio.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(73)))), ((int)(((byte)(153)))));
            this.lblCodFuenteServicio.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.lblCodFuenteServicio.Location = new System.Drawing.Point(237, 260);
            this.lblCodFuenteServicio.Margin = new System.Windows.Forms.Padding(3);
            this.lblCodFuenteServicio.Name = "lblCodFuenteServicio";
            this.lblCodFuenteServicio.Size = new System.Drawing.Size(48, 14);
            this.lblCodFuenteServicio.TabIndex = 1052;
            this.lblCodFuenteServicio.Text = "Fuente ";
            this.lblCodFuenteServicio.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.lblCodFuenteServicio.Visible = false;
            // 
            // lblCodFuenteBien
            // 
            this.lblCodFuenteBien.ASIGNARCOLOR = modControles.ctrLabel.ColorLabel.Azul;
            this.lblCodFuenteBien.AutoSize = true;
            this.lblCodFuenteBien.BackColor = System.Drawing.Color.Transparent;
            this.lblCodFuenteBien.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCodFuenteBien.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(73)))), ((int)(((byte)(153)))));
            this.lblCodFuenteBien.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.lblCodFuenteBien.Location = new System.Drawing.Point(191, 258);
            this.lblCodFuenteBien.Margin = new System.Windows.Forms.Padding(3);
            this.lblCodFuenteBien.Name = "lblCodFuenteBien";
            this.lblCodFuenteBien.Size = new System.Drawing.Size(48, 14);
            this.lblCodFuenteBien.TabIndex = 1051;
            this.lblCodFuenteBien.Text = "Fuente ";
            this.lblCodFuenteBien.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.lblCodFuenteBien.Visible = false;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.groupBox3);
            this.groupBox1.Controls.Add(this.groupBox2);
            this.groupBox1.Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(73)))), ((int)(((byte)(153)))));
            this.groupBox1.Location = new System.Drawing.Point(19, 150);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(415, 102);
            this.groupBox1.TabIndex = 1050;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Detalle Retención";
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.txtIvaServicio);
            this.groupBox3.Controls.Add(this.lblivaServicio);
            this.groupBox3.Controls.Add(this.txtFuenteServicio);
            this.groupBox3.Controls.Add(this.lblfuenteServicio);
            this.groupBox3.Controls.Add(this.ctrLabel14);
            this.groupBox3.Location = new System.Drawing.Point(8, 52);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(396, 40);
            this.groupBox3.TabIndex = 1041;
            this.groupBox3.TabStop = false;
            // 
            // txtIvaServicio
            // 
            this.txtIvaServicio.Location = new System.Drawing.Point(309, 11);
            this.txtIvaServicio.Name = "txtIvaServicio";
            this.txtIvaServicio.ReadOnly = true;
            this.txtIvaServicio.Size = new System.Drawing.Size(80, 20);
            this.txtIvaServicio.TabIndex = 1052;
            this.txtIvaServicio.Text = "0.0000";
            this.txtIvaServicio.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblivaServicio
            // 
            this.lblivaServicio.ASIGNARCOLOR = modControles.ctrLabel.ColorLabel.Azul;
            this.lblivaServicio.AutoSize = true;
            this.lblivaServicio.BackColor = System.Drawing.Color.Transparent;
            this.lblivaServicio.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblivaServicio.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(73)))), ((int)(((byte)(153)))));
            this.lblivaServicio.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.lblivaServicio.Location = new System.Drawing.Point(248, 15);
            this.lblivaServicio.Margin = new System.Windows.Forms.Padding(3);
            this.lblivaServicio.Name = "lblivaServicio";
            this.lblivaServicio.Size = new System.Drawing.Size(28, 14);
            this.lblivaServicio.TabIndex = 1041;
            this.lblivaServicio.Text = "IVA ";
            this.lblivaServicio.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // txtFuenteServicio
            // 
            this.txtFuenteServicio.Location = new System.Drawing.Point(147, 12);
            this.txtFuenteServicio.Name = "txtFuenteServicio";
            this.txtFuenteServicio.ReadOnly = true;
            this.txtFuenteServicio.Size = new System.Drawing.Size(83, 20);
            this.txtFuenteServicio.TabIndex = 1051;
            this.txtFuenteServicio.Text = "0.0000";
            this.txtFuenteServicio.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblfuenteServicio
            // 
            this.lblfuenteServicio.ASIGNARCOLOR = modControles.ctrLabel.ColorLabel.Azul;
            this.lblfuenteServicio.AutoSize = true;
            this.lblfuenteServicio.BackColor = System.Drawing.Color.Transparent;
            this.lblfuenteServicio.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblfuenteServicio.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(73)))), ((int)(((byte)(153)))));
            this.lblfuenteServicio.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.lblfuenteServicio.Location = new System.Drawing.Point(78, 15);
            this.lblfuenteServicio.Margin = new System.Windows.Forms.Padding(3);
            this.lblfuenteServicio.Name = "lblfuenteServicio";
            this.lblfuenteServicio.Size = new System.Drawing.Size(48, 14);
            this.lblfuenteServicio.TabIndex = 1040;
            this.lblfuenteServicio.Text = "Fuente ";
            this.lblfuenteServicio.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // ctrLabel14
            // 
            this.ctrLabel14.ASIGNARCOLOR = modControles.ctrLabel.ColorLabel.Azul;
            this.ctrLabel14.AutoSize = true;
            this.ctrLabel14.BackColor = System.Drawing.Color.Transparent;
            this.ctrLabel14.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ctrLabel14.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(73)))), ((int)(((byte)(153)))));
            this.ctrLabel14.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.ctrLabel14.Location = new System.Drawing.Point(6, 16);
            this.ctrLabel14.Margin = new System.Windows.Forms.Padding(3);
            this.ctrLabel14.Name = "ctrLabel14";
            this.ctrLabel14.Size = new System.Drawing.Size(58, 14);
            this.ctrLabel14.TabIndex = 1039;
            this.ctrLabel14.Text = "Servicios";
            this.ctrLabel14.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.txtIvaBien);
            this.groupBox2.Controls.Add(this.lblivaBien);
            this.groupBox2.Controls.Add(this.txtFuenteBien);
            this.groupBox2.Controls.Add(this.lblfuenteBien);
            this.groupBox2.Controls.Add(this.ctrLabel13);
            this.groupBox2.Location = new System.Drawing.Point(9, 12);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(397, 38);
            this.groupBox2.TabIndex = 1040;
            this.groupBox2.TabStop = false;
            // 
            // txtIvaBien
            // 
            this.txtIvaBien.Location = new System.Drawing.Point(309, 11);
            this.txtIvaBien.Name = "txtIvaBien";
            this.txtIvaBien.ReadOnly = true;
            this.txtIvaBien.Size = new System.Drawing.Size(80, 20);
            this.txtIvaBien.TabIndex = 1052;
            this.txtIvaBien.Text = "0.0000";
            this.txtIvaBien.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblivaBien
            // 
            this.lblivaBien.ASIGNARCOLOR = modControles.ctrLabel.ColorLabel.Azul;
            this.lblivaBien.AutoSize = true;
            this.lblivaBien.BackColor = System.Drawing.Color.Transparent;
            this.lblivaBien.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblivaBien.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(73)))), ((int)(((byte)(153)))));
            this.lblivaBien.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.lblivaBien.Location = new System.Drawing.Point(248, 15);
            this.lblivaBien.Margin = new System.Windows.Forms.Padding(3);
            this.lblivaBien.Name = "lblivaBien";
            this.lblivaBien.Size = new System.Drawing.Size(28, 14);
            this.lblivaBien.TabIndex = 1041;
            this.lblivaBien.Text = "IVA ";
            this.lblivaBien.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // txtFuenteBien
            // 
            this.txtFuenteBien.Location = new System.Drawing.Point(147, 12);
            this.txtFuenteBien.Name = "txtFuenteBien";
            this.txtFuenteBien.ReadOnly = true;
            this.txtFuenteBien.Size = new System.Drawing.Size(83, 20);
            this.txtFuenteBien.TabIndex = 1051;
            this.txtFuenteBien.Text = "0.0000";
            this.txtFuenteBien.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblfuenteBien
            // 
            this.lblfuenteBien.ASIGNARCOLOR = modControles.ctrLabel.ColorLabel.Azul;
            this.lblfuenteBien.AutoSize = true;
            this.lblfuenteBien.BackColor = System.Drawing.Color.Transparent;
            this.lblfuenteBien.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblfuenteBien.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(73)))), ((int)(((byte)(153)))));
            this.lblfuenteBien.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.lblfuenteBien.Location = new System.Drawing.Point(78, 15);
            this.lblfuenteBien.Margin = new System.Windows.Forms.Padding(3);
            this.lblfuenteBien.Name = "lblfuenteBien";
            this.lblfuenteBien.Size = new System.Drawing.Size(48, 14);
            this.lblfuenteBien.TabIndex = 1040;
            this.lblfuenteBien.Text = "Fuente ";
            this.lblfuenteBien.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // ctrLabel13
            // 
            this.ctrLabel13.ASIGNARCOLOR = modControles.ctrLabel.ColorLabel.Azul;
            this.ctrLabel13.AutoSize = true;
            this.ctrLabel13.BackColor = System.Drawing.Color.Transparent;
            this.ctrLabel13.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ctrLabel13.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(73)))), ((int)(((byte)(153)))));
            this.ctrLabel13.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.ctrLabel13.Location = new System.Drawing.Point(6, 16);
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
            this.chxNoExportador.Location = new System.Drawing.Point(305, 31);
            this.chxNoExportador.Name = "chxNoExportador";
            this.chxNoExportador.Size = new System.Drawing.Size(107, 17);
            this.chxNoExportador.TabIndex = 1049;
            this.chxNoExportador.Text = "No es exportador";
            this.chxNoExportador.UseVisualStyleBackColor = true;
            // 
            // chxExportador
            // 
            this.chxExportador.AutoSize = true;
            this.chxExportador.Enabled = false;
            this.chxExportador.Location = new System.Drawing.Point(103, 31);
            this.chxExportador.Name = "chxExportador";
            this.chxExportador.Size = new System.Drawing.Size(91, 17);
            this.chxExportador.TabIndex = 1048;
            this.chxExportador.Text = "Es exportador";
            this.chxExportador.UseVisualStyleBackColor = true;
            // 
            // ctrLabel10
            // 
            this.ctrLabel10.ASIGNARCOLOR = modControles.ctrLabel.ColorLabel.Azul;
            this.ctrLabel10.AutoSize = true;
            this.ctrLabel10.BackColor = System.Drawing.Color.Transparent;
            this.ctrLabel10.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ctrLabel10.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(73)))), ((int)(((byte)(153)))));
            this.ctrLabel10.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.ctrLabel10.Location = new System.Drawing.Point(14, 31);
            this.ctrLabel10.Margin = new System.Windows.Forms.Padding(3);
            this.ctrLabel10.Name = "ctrLabel10";
            this.ctrLabel10.Size = new System.Drawing.Size(46, 14);
            this.ctrLabel10.TabIndex = 1047;
            this.ctrLabel10.Text = "Cliente";
            this.ctrLabel10.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // ctrLabel9
            // 
            this.ctrLabel9.ASIGNARCOLOR = modControles.ctrLabel.ColorLabel.Azul;
            this.ctrLabel9.AutoSize = true;
            this.ctrLabel9.BackColor = System.Drawing.Color.Transparent;
            this.ctrLabel9.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ctrLabel9.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(73)))), ((int)(((byte)(153)))));
            this.ctrLabel9.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.ctrLabel9.Location = new System.Drawing.Point(14, 11);
            this.ctrLabel9.Margin = new System.Windows.Forms.Padding(3);
            this.ctrLabel9.Name = "ctrLabel9";
            this.ctrLabel9.Size = new System.Drawing.Size(89, 14);
            this.ctrLabel9.TabIndex = 1046;
            this.ctrLabel9.Text = "Tipo Retención";
            this.ctrLabel9.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // chxFisica
            // 
            this.chxFisica.AutoSize = true;
            this.chxFisica.Location = new System.Drawing.Point(305, 11);
            this.chxFisica.Name = "chxFisica";
            this.chxFisica.Size = new System.Drawing.Size(55, 17);
            this.chxFisica.TabIndex = 1045;
            this.chxFisica.Text = "Física";
            this.chxFisica.UseVisualStyleBackColor = true;
            this.chxFisica.CheckedChanged += new System.EventHandler(this.chxFisica_CheckedChanged);
            // 
            // chxElectronica
            // 
            this.chxElectronica.AutoSize = true;
            this.chxElectronica.Location = new System.Drawing.Point(103, 11);
            this.chxElectronica.Name = "chxElectronica";
            this.chxElectronica.Size = new System.Drawing.Size(79, 17);
            this.chxElectronica.TabIndex = 1044;
            this.chxElectronica.Text = "Electrónica";
            this.chxElectronica.UseVisualStyleBackColor = true;
            this.chxElectronica.CheckedChanged += new System.EventHandler(this.chxElectronica_CheckedChanged);
            // 
            // btnNuevo
            // 
            this.btnNuevo.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(214)))), ((int)(((byte)(207)))), ((int)(((byte)(201)))));
            this.btnNuevo.FlatAppearance.BorderSize = 0;
            this.btnNuevo.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnNuevo.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnNuevo.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnNuevo.Font = new System.Drawing.Font("Arial", 6.75F);
            this.btnNuevo.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(73)))), ((int)(((byte)(153)))));
            this.btnNuevo.Image = ((System.Drawing.Image)(resources.GetObject("btnNuevo.Image")));
            this.btnNuevo.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnNuevo.Location = new System.Drawing.Point(19, 254);
            this.btnNuevo.Name = "btnNuevo";
            this.btnNuevo.Size = new System.Drawing.Size(76, 50);
            this.btnNuevo.TabIndex = 8;
            this.btnNuevo.Tag = "";
            this.btnNuevo.Text = "GRABAR";
            this.btnNuevo.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnNuevo.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnNuevo.TIPOIMAGEN = modControles.ctrButtonI.TipoImagen.Guardar;
            this.btnNuevo.UseVisualStyleBackColor = true;
            this.btnNuevo.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.btnNuevo_PreviewKeyDown);
            // 
            // btnSalir
            // 
            this.btnSalir.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(214)))), ((int)(((byte)(207)))), ((int)(((byte)(201)))));
            this.btnSalir.FlatAppearance.BorderSize = 0;
            this.btnSalir.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnSalir.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnSalir.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSalir.Font = new System.Drawing.Font("Arial", 6.75F);
            this.btnSalir.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(73)))), ((int)(((byte)(153)))));
            this.btnSalir.Image = ((System.Drawing.Image)(resources.GetObject("btnSalir.Image")));
            this.btnSalir.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnSalir.Location = new System.Drawing.Point(103, 254);
            this.btnSalir.Name = "btnSalir";
            this.btnSalir.Size = new System.Drawing.Size(70, 50);
            this.btnSalir.TabIndex = 9;
            this.btnSalir.Tag = "";
            this.btnSalir.Text = "SALIR";
            this.btnSalir.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnSalir.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnSalir.TIPOIMAGEN = modControles.ctrButtonI.TipoImagen.Salir;
            this.btnSalir.UseVisualStyleBackColor = true;
            this.btnSalir.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.btnSalir_PreviewKeyDown);
            // 
            // ctrLabel8
            // 
            this.ctrLabel8.ASIGNARCOLOR = modControles.ctrLabel.ColorLabel.Azul;
            this.ctrLabel8.AutoSize = true;
            this.ctrLabel8.BackColor = System.Drawing.Color.Transparent;
            this.ctrLabel8.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ctrLabel8.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(73)))), ((int)(((byte)(153)))));
            this.ctrLabel8.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.ctrLabel8.Location = new System.Drawing.Point(217, 132);
            this.ctrLabel8.Margin = new System.Windows.Forms.Padding(3);
            this.ctrLabel8.Name = "ctrLabel8";
            this.ctrLabel8.Size = new System.Drawing.Size(87, 14);
            this.ctrLabel8.TabIndex = 1043;
            this.ctrLabel8.Text = "Año Retención";
            this.ctrLabel8.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // ctrLabel7
            // 
            this.ctrLabel7.ASIGNARCOLOR = modControles.ctrLabel.ColorLabel.Azul;
            this.ctrLabel7.AutoSize = true;
            this.ctrLabel7.BackColor = System.Drawing.Color.Transparent;
            this.ctrLabel7.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ctrLabel7.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(73)))), ((int)(((byte)(153)))));
            this.ctrLabel7.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.ctrLabel7.Location = new System.Drawing.Point(248, 329);
            this.ctrLabel7.Margin = new System.Windows.Forms.Padding(3);
            this.ctrLabel7.Name = "ctrLabel7";
            this.ctrLabel7.Size = new System.Drawing.Size(55, 14);
            this.ctrLabel7.TabIndex = 1042;
            this.ctrLabel7.Text = "Tipo Ret.";
            this.ctrLabel7.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.ctrLabel7.Visible = false;
            // 
            // ctrLabel6
            // 
            this.ctrLabel6.ASIGNARCOLOR = modControles.ctrLabel.ColorLabel.Azul;
            this.ctrLabel6.AutoSize = true;
            this.ctrLabel6.BackColor = System.Drawing.Color.Transparent;
            this.ctrLabel6.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ctrLabel6.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(73)))), ((int)(((byte)(153)))));
            this.ctrLabel6.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.ctrLabel6.Location = new System.Drawing.Point(14, 130);
            this.ctrLabel6.Margin = new System.Windows.Forms.Padding(3);
            this.ctrLabel6.Name = "ctrLabel6";
            this.ctrLabel6.Size = new System.Drawing.Size(76, 14);
            this.ctrLabel6.TabIndex = 1041;
            this.ctrLabel6.Text = "Autorización";
            this.ctrLabel6.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // ctrLabel5
            // 
            this.ctrLabel5.ASIGNARCOLOR = modControles.ctrLabel.ColorLabel.Azul;
            this.ctrLabel5.AutoSize = true;
            this.ctrLabel5.BackColor = System.Drawing.Color.Transparent;
            this.ctrLabel5.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ctrLabel5.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(73)))), ((int)(((byte)(153)))));
            this.ctrLabel5.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.ctrLabel5.Location = new System.Drawing.Point(225, 84);
            this.ctrLabel5.Margin = new System.Windows.Forms.Padding(3);
            this.ctrLabel5.Name = "ctrLabel5";
            this.ctrLabel5.Size = new System.Drawing.Size(29, 14);
            this.ctrLabel5.TabIndex = 1040;
            this.ctrLabel5.Text = "RUC";
            this.ctrLabel5.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // ctrLabel4
            // 
            this.ctrLabel4.ASIGNARCOLOR = modControles.ctrLabel.ColorLabel.Azul;
            this.ctrLabel4.AutoSize = true;
            this.ctrLabel4.BackColor = System.Drawing.Color.Transparent;
            this.ctrLabel4.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ctrLabel4.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(73)))), ((int)(((byte)(153)))));
            this.ctrLabel4.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.ctrLabel4.Location = new System.Drawing.Point(225, 58);
            this.ctrLabel4.Margin = new System.Windows.Forms.Padding(3);
            this.ctrLabel4.Name = "ctrLabel4";
            this.ctrLabel4.Size = new System.Drawing.Size(79, 14);
            this.ctrLabel4.TabIndex = 1039;
            this.ctrLabel4.Text = "No Retención";
            this.ctrLabel4.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // ctrLabel3
            // 
            this.ctrLabel3.ASIGNARCOLOR = modControles.ctrLabel.ColorLabel.Azul;
            this.ctrLabel3.AutoSize = true;
            this.ctrLabel3.BackColor = System.Drawing.Color.Transparent;
            this.ctrLabel3.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ctrLabel3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(73)))), ((int)(((byte)(153)))));
            this.ctrLabel3.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.ctrLabel3.Location = new System.Drawing.Point(14, 109);
            this.ctrLabel3.Margin = new System.Windows.Forms.Padding(3);
            this.ctrLabel3.Name = "ctrLabel3";
            this.ctrLabel3.Size = new System.Drawing.Size(87, 14);
            this.ctrLabel3.TabIndex = 1038;
            this.ctrLabel3.Text = "Nombre Razón";
            this.ctrLabel3.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // ctrLabel2
            // 
            this.ctrLabel2.ASIGNARCOLOR = modControles.ctrLabel.ColorLabel.Azul;
            this.ctrLabel2.AutoSize = true;
            this.ctrLabel2.BackColor = System.Drawing.Color.Transparent;
            this.ctrLabel2.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ctrLabel2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(73)))), ((int)(((byte)(153)))));
            this.ctrLabel2.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.ctrLabel2.Location = new System.Drawing.Point(14, 84);
            this.ctrLabel2.Margin = new System.Windows.Forms.Padding(3);
            this.ctrLabel2.Name = "ctrLabel2";
            this.ctrLabel2.Size = new System.Drawing.Size(46, 14);
            this.ctrLabel2.TabIndex = 1037;
            this.ctrLabel2.Text = "Validez";
            this.ctrLabel2.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // ctrLabel1
            // 
            this.ctrLabel1.ASIGNARCOLOR = modControles.ctrLabel.ColorLabel.Azul;
            this.ctrLabel1.AutoSize = true;
            this.ctrLabel1.BackColor = System.Drawing.Color.Transparent;
            this.ctrLabel1.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ctrLabel1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(73)))), ((int)(((byte)(153)))));
            this.ctrLabel1.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.ctrLabel1.Location = new System.Drawing.Point(14, 58);
            this.ctrLabel1.Margin = new System.Windows.Forms.Padding(3);
            this.ctrLabel1.Name = "ctrLabel1";
            this.ctrLabel1.Size = new System.Drawing.Size(35, 14);
            this.ctrLabel1.TabIndex = 1036;
            this.ctrLabel1.Text = "Valor";
            this.ctrLabel1.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // dtAnioRet
            // 
            this.dtAnioRet.CustomFormat = "   yyyy";
            this.dtAnioRet.Enabled = false;
            this.dtAnioRet.Font = new System.Drawing.Font("Arial", 8.25F);
            this.dtAnioRet.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtAnioRet.Location = new System.Drawing.Point(305, 126);
            this.dtAnioRet.Name = "dtAnioRet";
            this.dtAnioRet.Size = new System.Drawing.Size(62, 20);
            this.dtAnioRet.TabIndex = 7;
            this.dtAnioRet.Tag = "";
            // 
            // txtautorizacionret
            // 
            this.txtautorizacionret.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtautorizacionret.Font = new System.Drawing.Font("Arial", 8.25F);
            this.txtautorizacionret.Location = new System.Drawing.Point(103, 126);
            this.txtautorizacionret.MaxLength = 10;
            this.txtautorizacionret.Name = "txtautorizacionret";
            this.txtautorizacionret.Size = new System.Drawing.Size(102, 20);
            this.txtautorizacionret.TabIndex = 5;
            this.txtautorizacionret.Tag = "";
            this.txtautorizacionret.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtautorizacionret.Texto = "";
            this.txtautorizacionret.TIPOTEXTBOX = modControles.crtTextBox.TipoTB.SoloEnteros;
            this.txtautorizacionret.ValidationMode = modControles.crtTextBox.ValidationModes.None;
            this.txtautorizacionret.ValidationText = "";
            this.txtautorizacionret.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtautorizacionret_KeyDown);
            // 
            // cboTipoRet
            // 
            this.cboTipoRet.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboTipoRet.Enabled = false;
            this.cboTipoRet.Font = new System.Drawing.Font("Arial", 8.25F);
            this.cboTipoRet.FormattingEnabled = true;
            this.cboTipoRet.Items.AddRange(new object[] {
            "FUENTE",
            "IVA"});
            this.cboTipoRet.Location = new System.Drawing.Point(303, 329);
            this.cboTipoRet.Name = "cboTipoRet";
            this.cboTipoRet.Size = new System.Drawing.Size(130, 22);
            this.cboTipoRet.TabIndex = 6;
            this.cboTipoRet.Tag = "";
            this.cboTipoRet.Visible = false;
            this.cboTipoRet.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cboTipoRet_KeyDown);
            // 
            // txtNoRet
            // 
            this.txtNoRet.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtNoRet.Font = new System.Drawing.Font("Arial", 8.25F);
            this.txtNoRet.Location = new System.Drawing.Point(305, 54);
            this.txtNoRet.Name = "txtNoRet";
            this.txtNoRet.Size = new System.Drawing.Size(129, 20);
            this.txtNoRet.TabIndex = 1;
            this.txtNoRet.Tag = "1";
            this.txtNoRet.Texto = "";
            this.txtNoRet.TIPOTEXTBOX = modControles.crtTextBox.TipoTB.SoloAlfabético;
            this.txtNoRet.ValidationMode = modControles.crtTextBox.ValidationModes.None;
            this.txtNoRet.ValidationText = "";
            this.txtNoRet.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtNoRet_KeyDown);
            // 
            // txtNomRet
            // 
            this.txtNomRet.BackColor = System.Drawing.Color.White;
            this.txtNomRet.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtNomRet.Font = new System.Drawing.Font("Arial", 8.25F);
            this.txtNomRet.Location = new System.Drawing.Point(103, 102);
            this.txtNomRet.Name = "txtNomRet";
            this.txtNomRet.ReadOnly = true;
            this.txtNomRet.Size = new System.Drawing.Size(331, 20);
            this.txtNomRet.TabIndex = 4;
            this.txtNomRet.TabStop = false;
            this.txtNomRet.Tag = "";
            this.txtNomRet.Texto = "";
            this.txtNomRet.TIPOTEXTBOX = modControles.crtTextBox.TipoTB.SoloAlfabético;
            this.txtNomRet.ValidationMode = modControles.crtTextBox.ValidationModes.None;
            this.txtNomRet.ValidationText = "";
            // 
            // txtValorRet
            // 
            this.txtValorRet.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(55)))), ((int)(((byte)(122)))), ((int)(((byte)(190)))));
            this.txtValorRet.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtValorRet.Font = new System.Drawing.Font("Arial", 8.25F);
            this.txtValorRet.ForeColor = System.Drawing.Color.White;
            this.txtValorRet.Location = new System.Drawing.Point(103, 52);
            this.txtValorRet.Name = "txtValorRet";
            this.txtValorRet.ReadOnly = true;
            this.txtValorRet.Size = new System.Drawing.Size(100, 20);
            this.txtValorRet.TabIndex = 0;
            this.txtValorRet.TabStop = false;
            this.txtValorRet.Tag = "";
            this.txtValorRet.Text = "0";
            this.txtValorRet.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtValorRet.Texto = "0";
            this.txtValorRet.TIPOTEXTBOX = modControles.crtTextBox.TipoTB.Decimales;
            this.txtValorRet.ValidationMode = modControles.crtTextBox.ValidationModes.None;
            this.txtValorRet.ValidationText = "";
            // 
            // txtRucRet
            // 
            this.txtRucRet.BackColor = System.Drawing.Color.White;
            this.txtRucRet.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtRucRet.Font = new System.Drawing.Font("Arial", 8.25F);
            this.txtRucRet.Location = new System.Drawing.Point(305, 78);
            this.txtRucRet.Name = "txtRucRet";
            this.txtRucRet.ReadOnly = true;
            this.txtRucRet.Size = new System.Drawing.Size(129, 20);
            this.txtRucRet.TabIndex = 3;
            this.txtRucRet.TabStop = false;
            this.txtRucRet.Tag = "";
            this.txtRucRet.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtRucRet.Texto = "";
            this.txtRucRet.TIPOTEXTBOX = modControles.crtTextBox.TipoTB.SoloEnteros;
            this.txtRucRet.ValidationMode = modControles.crtTextBox.ValidationModes.None;
            this.txtRucRet.ValidationText = "";
            // 
            // dtValidezRet
            // 
            this.dtValidezRet.CustomFormat = " yyyy/MM/dd";
            this.dtValidezRet.Font = new System.Drawing.Font("Arial", 8.25F);
            this.dtValidezRet.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtValidezRet.Location = new System.Drawing.Point(103, 77);
            this.dtValidezRet.Name = "dtValidezRet";
            this.dtValidezRet.Size = new System.Drawing.Size(101, 20);
            this.dtValidezRet.TabIndex = 2;
            this.dtValidezRet.Tag = "2";
            this.dtValidezRet.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dtValidezRet_KeyDown);
            // 
            // frm_retencion
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(214)))), ((int)(((byte)(207)))), ((int)(((byte)(201)))));
            this.ClientSize = new System.Drawing.Size(460, 306);
            this.ControlBox = false;
            this.Controls.Add(this.pRetenciones);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frm_retencion";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Retención";
            this.Load += new System.EventHandler(this.frm_retencion_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frm_retencion_KeyDown);
            this.pRetenciones.ResumeLayout(false);
            this.pRetenciones.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Panel pRetenciones;
        public System.Windows.Forms.DateTimePicker dtAnioRet;
        public modControles.crtTextBox txtautorizacionret;
        public System.Windows.Forms.ComboBox cboTipoRet;
        public modControles.crtTextBox txtNoRet;
        public modControles.crtTextBox txtNomRet;
        public modControles.crtTextBox txtValorRet;
        public modControles.crtTextBox txtRucRet;
        public System.Windows.Forms.DateTimePicker dtValidezRet;
        private modControles.ctrLabel ctrLabel6;
        private modControles.ctrLabel ctrLabel5;
        private modControles.ctrLabel ctrLabel4;
        private modControles.ctrLabel ctrLabel3;
        private modControles.ctrLabel ctrLabel2;
        private modControles.ctrLabel ctrLabel1;
        private modControles.ctrLabel ctrLabel8;
        private modControles.ctrLabel ctrLabel7;
        private modControles.ctrButtonI btnNuevo;
        private modControles.ctrButtonI btnSalir;
        private System.Windows.Forms.CheckBox chxFisica;
        private System.Windows.Forms.CheckBox chxElectronica;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.CheckBox chxNoExportador;
        private System.Windows.Forms.CheckBox chxExportador;
        private modControles.ctrLabel ctrLabel10;
        private modControles.ctrLabel ctrLabel9;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.TextBox txtIvaServicio;
        private modControles.ctrLabel lblivaServicio;
        private System.Windows.Forms.TextBox txtFuenteServicio;
        private modControles.ctrLabel lblfuenteServicio;
        private modControles.ctrLabel ctrLabel14;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.TextBox txtIvaBien;
        private modControles.ctrLabel lblivaBien;
        private System.Windows.Forms.TextBox txtFuenteBien;
        private modControles.ctrLabel lblfuenteBien;
        private modControles.ctrLabel ctrLabel13;
        private modControles.ctrLabel lblCodIvaServicio;
        private modControles.ctrLabel lblCodIvaBien;
        private modControles.ctrLabel lblCodFuenteServicio;
        private modControles.ctrLabel lblCodFuenteBien;
    }
}
