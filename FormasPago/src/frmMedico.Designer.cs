namespace FormasPago
{
    partial class frmMedico
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMedico));
            this.panel1 = new System.Windows.Forms.Panel();
            this.ctrLabel3 = new modControles.ctrLabel(this.components);
            this.ctrLabel2 = new modControles.ctrLabel(this.components);
            this.ctrLabel1 = new modControles.ctrLabel(this.components);
            this.txtCod = new modControles.crtTextBox();
            this.txtNombres = new modControles.crtTextBox();
            this.txtEspecialidad = new modControles.crtTextBox();
            this.txtcedula = new modControles.crtTextBox();
            this.txtNombreClientes = new System.Windows.Forms.TextBox();
            this.dtpFechaReceta = new System.Windows.Forms.DateTimePicker();
            this.error = new System.Windows.Forms.ErrorProvider(this.components);
            this.pnlDireccion = new System.Windows.Forms.Panel();
            this.ctrLabel8 = new modControles.ctrLabel(this.components);
            this.ctrLabel7 = new modControles.ctrLabel(this.components);
            this.ctrLabel6 = new modControles.ctrLabel(this.components);
            this.ctrLabel5 = new modControles.ctrLabel(this.components);
            this.ctrLabel4 = new modControles.ctrLabel(this.components);
            this.txtNumReceta = new modControles.crtTextBox();
            this.txtInh = new modControles.crtTextBox();
            this.txtDireccion = new modControles.crtTextBox();
            this.txtTelefono = new modControles.crtTextBox();
            this.btnSalir = new modControles.ctrButtonI(this.components);
            this.btnBuscarM = new modControles.ctrButtonI(this.components);
            this.cmdAceptar = new modControles.ctrButtonI(this.components);
            this.btnBuscarR = new modControles.ctrButtonI(this.components);
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.error)).BeginInit();
            this.pnlDireccion.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.Transparent;
            this.panel1.Controls.Add(this.ctrLabel3);
            this.panel1.Controls.Add(this.ctrLabel2);
            this.panel1.Controls.Add(this.ctrLabel1);
            this.panel1.Controls.Add(this.txtCod);
            this.panel1.Controls.Add(this.txtNombres);
            this.panel1.Controls.Add(this.txtEspecialidad);
            this.panel1.Controls.Add(this.txtcedula);
            this.panel1.Controls.Add(this.txtNombreClientes);
            this.panel1.Location = new System.Drawing.Point(2, -4);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(402, 94);
            this.panel1.TabIndex = 0;
            // 
            // ctrLabel3
            // 
            this.ctrLabel3.ASIGNARCOLOR = modControles.ctrLabel.ColorLabel.Personalizado;
            this.ctrLabel3.AutoSize = true;
            this.ctrLabel3.BackColor = System.Drawing.Color.Transparent;
            this.ctrLabel3.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ctrLabel3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(73)))), ((int)(((byte)(153)))));
            this.ctrLabel3.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.ctrLabel3.Location = new System.Drawing.Point(12, 76);
            this.ctrLabel3.Margin = new System.Windows.Forms.Padding(3);
            this.ctrLabel3.Name = "ctrLabel3";
            this.ctrLabel3.Size = new System.Drawing.Size(75, 14);
            this.ctrLabel3.TabIndex = 1039;
            this.ctrLabel3.Text = "Especialidad";
            this.ctrLabel3.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // ctrLabel2
            // 
            this.ctrLabel2.ASIGNARCOLOR = modControles.ctrLabel.ColorLabel.Personalizado;
            this.ctrLabel2.AutoSize = true;
            this.ctrLabel2.BackColor = System.Drawing.Color.Transparent;
            this.ctrLabel2.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ctrLabel2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(73)))), ((int)(((byte)(153)))));
            this.ctrLabel2.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.ctrLabel2.Location = new System.Drawing.Point(12, 49);
            this.ctrLabel2.Margin = new System.Windows.Forms.Padding(3);
            this.ctrLabel2.Name = "ctrLabel2";
            this.ctrLabel2.Size = new System.Drawing.Size(58, 14);
            this.ctrLabel2.TabIndex = 1038;
            this.ctrLabel2.Text = "Nombres";
            this.ctrLabel2.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // ctrLabel1
            // 
            this.ctrLabel1.ASIGNARCOLOR = modControles.ctrLabel.ColorLabel.Personalizado;
            this.ctrLabel1.AutoSize = true;
            this.ctrLabel1.BackColor = System.Drawing.Color.Transparent;
            this.ctrLabel1.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ctrLabel1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(73)))), ((int)(((byte)(153)))));
            this.ctrLabel1.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.ctrLabel1.Location = new System.Drawing.Point(12, 19);
            this.ctrLabel1.Margin = new System.Windows.Forms.Padding(3);
            this.ctrLabel1.Name = "ctrLabel1";
            this.ctrLabel1.Size = new System.Drawing.Size(87, 14);
            this.ctrLabel1.TabIndex = 1037;
            this.ctrLabel1.Text = "Buscar Médico";
            this.ctrLabel1.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // txtCod
            // 
            this.txtCod.BackColor = System.Drawing.Color.White;
            this.txtCod.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtCod.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtCod.Location = new System.Drawing.Point(102, 17);
            this.txtCod.Name = "txtCod";
            this.txtCod.Size = new System.Drawing.Size(283, 20);
            this.txtCod.TabIndex = 0;
            this.txtCod.Tag = "";
            this.txtCod.Texto = "";
            this.txtCod.TIPOTEXTBOX = modControles.crtTextBox.TipoTB.ENTERO;
            this.txtCod.ValidationMode = modControles.crtTextBox.ValidationModes.Ninguno;
            this.txtCod.ValidationText = "";
            this.txtCod.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtCod_KeyDown);
            this.txtCod.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtCod_KeyPress);
            // 
            // txtNombres
            // 
            this.txtNombres.BackColor = System.Drawing.Color.White;
            this.txtNombres.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtNombres.Location = new System.Drawing.Point(102, 43);
            this.txtNombres.Name = "txtNombres";
            this.txtNombres.ReadOnly = true;
            this.txtNombres.Size = new System.Drawing.Size(283, 20);
            this.txtNombres.TabIndex = 1;
            this.txtNombres.Tag = "";
            this.txtNombres.Texto = "";
            this.txtNombres.TIPOTEXTBOX = modControles.crtTextBox.TipoTB.TEXTO_MUTILINEA;
            this.txtNombres.ValidationMode = modControles.crtTextBox.ValidationModes.Ninguno;
            this.txtNombres.ValidationText = "";
            this.txtNombres.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtNombres_KeyDown);
            // 
            // txtEspecialidad
            // 
            this.txtEspecialidad.BackColor = System.Drawing.Color.White;
            this.txtEspecialidad.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtEspecialidad.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtEspecialidad.Location = new System.Drawing.Point(102, 70);
            this.txtEspecialidad.Name = "txtEspecialidad";
            this.txtEspecialidad.ReadOnly = true;
            this.txtEspecialidad.Size = new System.Drawing.Size(121, 20);
            this.txtEspecialidad.TabIndex = 2;
            this.txtEspecialidad.Tag = "";
            this.txtEspecialidad.Texto = "";
            this.txtEspecialidad.TIPOTEXTBOX = modControles.crtTextBox.TipoTB.TEXTO_MUTILINEA;
            this.txtEspecialidad.ValidationMode = modControles.crtTextBox.ValidationModes.Ninguno;
            this.txtEspecialidad.ValidationText = "";
            this.txtEspecialidad.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtEspecialidad_KeyDown);
            // 
            // txtcedula
            // 
            this.txtcedula.BackColor = System.Drawing.Color.LightSteelBlue;
            this.txtcedula.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtcedula.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtcedula.Location = new System.Drawing.Point(415, 140);
            this.txtcedula.Name = "txtcedula";
            this.txtcedula.ReadOnly = true;
            this.txtcedula.Size = new System.Drawing.Size(10, 21);
            this.txtcedula.TabIndex = 14;
            this.txtcedula.Tag = "14";
            this.txtcedula.Text = "9999999999999";
            this.txtcedula.Texto = "9999999999999";
            this.txtcedula.TIPOTEXTBOX = modControles.crtTextBox.TipoTB.CEDULA;
            this.txtcedula.ValidationMode = modControles.crtTextBox.ValidationModes.Ninguno;
            this.txtcedula.ValidationText = "";
            this.txtcedula.Visible = false;
            // 
            // txtNombreClientes
            // 
            this.txtNombreClientes.BackColor = System.Drawing.Color.White;
            this.txtNombreClientes.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtNombreClientes.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtNombreClientes.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtNombreClientes.Location = new System.Drawing.Point(385, 145);
            this.txtNombreClientes.Name = "txtNombreClientes";
            this.txtNombreClientes.ReadOnly = true;
            this.txtNombreClientes.Size = new System.Drawing.Size(10, 20);
            this.txtNombreClientes.TabIndex = 15;
            this.txtNombreClientes.TabStop = false;
            this.txtNombreClientes.Tag = "15";
            this.txtNombreClientes.Text = "CONSUMIDOR FINAL";
            this.txtNombreClientes.Visible = false;
            // 
            // dtpFechaReceta
            // 
            this.dtpFechaReceta.CustomFormat = "yyyy/MM/dd";
            this.dtpFechaReceta.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpFechaReceta.Location = new System.Drawing.Point(304, 55);
            this.dtpFechaReceta.Name = "dtpFechaReceta";
            this.dtpFechaReceta.Size = new System.Drawing.Size(81, 20);
            this.dtpFechaReceta.TabIndex = 3;
            this.dtpFechaReceta.Tag = "";
            this.dtpFechaReceta.ValueChanged += new System.EventHandler(this.dtpFechaReceta_ValueChanged);
            this.dtpFechaReceta.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dtpFechaReceta_KeyDown);
            // 
            // error
            // 
            this.error.ContainerControl = this;
            // 
            // pnlDireccion
            // 
            this.pnlDireccion.Controls.Add(this.ctrLabel8);
            this.pnlDireccion.Controls.Add(this.ctrLabel7);
            this.pnlDireccion.Controls.Add(this.ctrLabel6);
            this.pnlDireccion.Controls.Add(this.ctrLabel5);
            this.pnlDireccion.Controls.Add(this.ctrLabel4);
            this.pnlDireccion.Controls.Add(this.txtNumReceta);
            this.pnlDireccion.Controls.Add(this.txtInh);
            this.pnlDireccion.Controls.Add(this.dtpFechaReceta);
            this.pnlDireccion.Controls.Add(this.txtDireccion);
            this.pnlDireccion.Controls.Add(this.txtTelefono);
            this.pnlDireccion.Enabled = false;
            this.pnlDireccion.Location = new System.Drawing.Point(2, 91);
            this.pnlDireccion.Name = "pnlDireccion";
            this.pnlDireccion.Size = new System.Drawing.Size(402, 108);
            this.pnlDireccion.TabIndex = 1;
            // 
            // ctrLabel8
            // 
            this.ctrLabel8.ASIGNARCOLOR = modControles.ctrLabel.ColorLabel.Personalizado;
            this.ctrLabel8.AutoSize = true;
            this.ctrLabel8.BackColor = System.Drawing.Color.Transparent;
            this.ctrLabel8.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ctrLabel8.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(73)))), ((int)(((byte)(153)))));
            this.ctrLabel8.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.ctrLabel8.Location = new System.Drawing.Point(224, 59);
            this.ctrLabel8.Margin = new System.Windows.Forms.Padding(3);
            this.ctrLabel8.Name = "ctrLabel8";
            this.ctrLabel8.Size = new System.Drawing.Size(79, 14);
            this.ctrLabel8.TabIndex = 1044;
            this.ctrLabel8.Text = "Fecha Receta";
            this.ctrLabel8.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // ctrLabel7
            // 
            this.ctrLabel7.ASIGNARCOLOR = modControles.ctrLabel.ColorLabel.Personalizado;
            this.ctrLabel7.AutoSize = true;
            this.ctrLabel7.BackColor = System.Drawing.Color.Transparent;
            this.ctrLabel7.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ctrLabel7.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(73)))), ((int)(((byte)(153)))));
            this.ctrLabel7.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.ctrLabel7.Location = new System.Drawing.Point(12, 86);
            this.ctrLabel7.Margin = new System.Windows.Forms.Padding(3);
            this.ctrLabel7.Name = "ctrLabel7";
            this.ctrLabel7.Size = new System.Drawing.Size(64, 14);
            this.ctrLabel7.TabIndex = 1043;
            this.ctrLabel7.Text = "No. Receta";
            this.ctrLabel7.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // ctrLabel6
            // 
            this.ctrLabel6.ASIGNARCOLOR = modControles.ctrLabel.ColorLabel.Personalizado;
            this.ctrLabel6.AutoSize = true;
            this.ctrLabel6.BackColor = System.Drawing.Color.Transparent;
            this.ctrLabel6.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ctrLabel6.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(73)))), ((int)(((byte)(153)))));
            this.ctrLabel6.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.ctrLabel6.Location = new System.Drawing.Point(12, 61);
            this.ctrLabel6.Margin = new System.Windows.Forms.Padding(3);
            this.ctrLabel6.Name = "ctrLabel6";
            this.ctrLabel6.Size = new System.Drawing.Size(54, 14);
            this.ctrLabel6.TabIndex = 1042;
            this.ctrLabel6.Text = "Teléfono";
            this.ctrLabel6.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // ctrLabel5
            // 
            this.ctrLabel5.ASIGNARCOLOR = modControles.ctrLabel.ColorLabel.Personalizado;
            this.ctrLabel5.AutoSize = true;
            this.ctrLabel5.BackColor = System.Drawing.Color.Transparent;
            this.ctrLabel5.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ctrLabel5.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(73)))), ((int)(((byte)(153)))));
            this.ctrLabel5.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.ctrLabel5.Location = new System.Drawing.Point(12, 35);
            this.ctrLabel5.Margin = new System.Windows.Forms.Padding(3);
            this.ctrLabel5.Name = "ctrLabel5";
            this.ctrLabel5.Size = new System.Drawing.Size(58, 14);
            this.ctrLabel5.TabIndex = 1041;
            this.ctrLabel5.Text = "Dirección";
            this.ctrLabel5.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // ctrLabel4
            // 
            this.ctrLabel4.ASIGNARCOLOR = modControles.ctrLabel.ColorLabel.Personalizado;
            this.ctrLabel4.AutoSize = true;
            this.ctrLabel4.BackColor = System.Drawing.Color.Transparent;
            this.ctrLabel4.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ctrLabel4.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(73)))), ((int)(((byte)(153)))));
            this.ctrLabel4.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.ctrLabel4.Location = new System.Drawing.Point(12, 9);
            this.ctrLabel4.Margin = new System.Windows.Forms.Padding(3);
            this.ctrLabel4.Name = "ctrLabel4";
            this.ctrLabel4.Size = new System.Drawing.Size(33, 14);
            this.ctrLabel4.TabIndex = 1040;
            this.ctrLabel4.Text = "# INH";
            this.ctrLabel4.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // txtNumReceta
            // 
            this.txtNumReceta.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtNumReceta.Location = new System.Drawing.Point(101, 80);
            this.txtNumReceta.Name = "txtNumReceta";
            this.txtNumReceta.Size = new System.Drawing.Size(122, 20);
            this.txtNumReceta.TabIndex = 4;
            this.txtNumReceta.Tag = "";
            this.txtNumReceta.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtNumReceta.Texto = "";
            this.txtNumReceta.TIPOTEXTBOX = modControles.crtTextBox.TipoTB.ENTERO;
            this.txtNumReceta.ValidationMode = modControles.crtTextBox.ValidationModes.Ninguno;
            this.txtNumReceta.ValidationText = "";
            this.txtNumReceta.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtNumReceta_KeyDown);
            this.txtNumReceta.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtNumReceta_KeyPress);
            // 
            // txtInh
            // 
            this.txtInh.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtInh.Location = new System.Drawing.Point(101, 3);
            this.txtInh.MaxLength = 10;
            this.txtInh.Name = "txtInh";
            this.txtInh.Size = new System.Drawing.Size(122, 20);
            this.txtInh.TabIndex = 0;
            this.txtInh.Tag = "";
            this.txtInh.Texto = "";
            this.txtInh.TIPOTEXTBOX = modControles.crtTextBox.TipoTB.NUMEROS_PUNTOS;
            this.txtInh.ValidationMode = modControles.crtTextBox.ValidationModes.Ninguno;
            this.txtInh.ValidationText = "";
            this.txtInh.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtInh_KeyDown);
            // 
            // txtDireccion
            // 
            this.txtDireccion.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtDireccion.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtDireccion.Location = new System.Drawing.Point(101, 29);
            this.txtDireccion.Name = "txtDireccion";
            this.txtDireccion.Size = new System.Drawing.Size(284, 20);
            this.txtDireccion.TabIndex = 1;
            this.txtDireccion.Tag = "";
            this.txtDireccion.Texto = "";
            this.txtDireccion.TIPOTEXTBOX = modControles.crtTextBox.TipoTB.TEXTO_MUTILINEA;
            this.txtDireccion.ValidationMode = modControles.crtTextBox.ValidationModes.Ninguno;
            this.txtDireccion.ValidationText = "";
            this.txtDireccion.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtDireccion_KeyDown);
            // 
            // txtTelefono
            // 
            this.txtTelefono.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtTelefono.Location = new System.Drawing.Point(101, 55);
            this.txtTelefono.MaxLength = 10;
            this.txtTelefono.Name = "txtTelefono";
            this.txtTelefono.Size = new System.Drawing.Size(122, 20);
            this.txtTelefono.TabIndex = 2;
            this.txtTelefono.Tag = "";
            this.txtTelefono.Texto = "";
            this.txtTelefono.TIPOTEXTBOX = modControles.crtTextBox.TipoTB.TELEFONO;
            this.txtTelefono.ValidationMode = modControles.crtTextBox.ValidationModes.Ninguno;
            this.txtTelefono.ValidationText = "";
            this.txtTelefono.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtTelefono_KeyDown);
            // 
            // btnSalir
            // 
            this.btnSalir.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(214)))), ((int)(((byte)(207)))), ((int)(((byte)(201)))));
            this.btnSalir.FlatAppearance.BorderSize = 0;
            this.btnSalir.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnSalir.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnSalir.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSalir.Font = new System.Drawing.Font("Arial", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSalir.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(73)))), ((int)(((byte)(153)))));
            this.btnSalir.Image = ((System.Drawing.Image)(resources.GetObject("btnSalir.Image")));
            this.btnSalir.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnSalir.Location = new System.Drawing.Point(91, 205);
            this.btnSalir.Name = "btnSalir";
            this.btnSalir.Size = new System.Drawing.Size(73, 50);
            this.btnSalir.TabIndex = 3;
            this.btnSalir.Tag = "";
            this.btnSalir.Text = "SALIR";
            this.btnSalir.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnSalir.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnSalir.TIPOIMAGEN = modControles.ctrButtonI.TipoImagen.Salir;
            this.btnSalir.UseVisualStyleBackColor = true;
            this.btnSalir.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.btnSalir_PreviewKeyDown);
            // 
            // btnBuscarM
            // 
            this.btnBuscarM.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(214)))), ((int)(((byte)(207)))), ((int)(((byte)(201)))));
            this.btnBuscarM.FlatAppearance.BorderSize = 0;
            this.btnBuscarM.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnBuscarM.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnBuscarM.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnBuscarM.Font = new System.Drawing.Font("Arial", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnBuscarM.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(73)))), ((int)(((byte)(153)))));
            this.btnBuscarM.Image = ((System.Drawing.Image)(resources.GetObject("btnBuscarM.Image")));
            this.btnBuscarM.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnBuscarM.Location = new System.Drawing.Point(300, 205);
            this.btnBuscarM.Name = "btnBuscarM";
            this.btnBuscarM.Size = new System.Drawing.Size(94, 50);
            this.btnBuscarM.TabIndex = 5;
            this.btnBuscarM.Tag = "";
            this.btnBuscarM.Text = "BUSCAR MEDICO";
            this.btnBuscarM.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnBuscarM.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnBuscarM.TIPOIMAGEN = modControles.ctrButtonI.TipoImagen.Buscar;
            this.btnBuscarM.UseVisualStyleBackColor = true;
            this.btnBuscarM.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.btnBuscarM_PreviewKeyDown);
            // 
            // cmdAceptar
            // 
            this.cmdAceptar.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(214)))), ((int)(((byte)(207)))), ((int)(((byte)(201)))));
            this.cmdAceptar.FlatAppearance.BorderSize = 0;
            this.cmdAceptar.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.cmdAceptar.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.cmdAceptar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cmdAceptar.Font = new System.Drawing.Font("Arial", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmdAceptar.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(73)))), ((int)(((byte)(153)))));
            this.cmdAceptar.Image = ((System.Drawing.Image)(resources.GetObject("cmdAceptar.Image")));
            this.cmdAceptar.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.cmdAceptar.Location = new System.Drawing.Point(14, 205);
            this.cmdAceptar.Name = "cmdAceptar";
            this.cmdAceptar.Size = new System.Drawing.Size(71, 50);
            this.cmdAceptar.TabIndex = 2;
            this.cmdAceptar.Tag = "";
            this.cmdAceptar.Text = "GRABAR";
            this.cmdAceptar.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.cmdAceptar.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.cmdAceptar.TIPOIMAGEN = modControles.ctrButtonI.TipoImagen.Aceptar;
            this.cmdAceptar.UseVisualStyleBackColor = true;
            this.cmdAceptar.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.cmdAceptar_PreviewKeyDown_1);
            // 
            // btnBuscarR
            // 
            this.btnBuscarR.Enabled = false;
            this.btnBuscarR.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(214)))), ((int)(((byte)(207)))), ((int)(((byte)(201)))));
            this.btnBuscarR.FlatAppearance.BorderSize = 0;
            this.btnBuscarR.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnBuscarR.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnBuscarR.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnBuscarR.Font = new System.Drawing.Font("Arial", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnBuscarR.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(73)))), ((int)(((byte)(153)))));
            this.btnBuscarR.Image = ((System.Drawing.Image)(resources.GetObject("btnBuscarR.Image")));
            this.btnBuscarR.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnBuscarR.Location = new System.Drawing.Point(207, 205);
            this.btnBuscarR.Name = "btnBuscarR";
            this.btnBuscarR.Size = new System.Drawing.Size(96, 50);
            this.btnBuscarR.TabIndex = 4;
            this.btnBuscarR.Tag = "";
            this.btnBuscarR.Text = "BUSCAR RECETA";
            this.btnBuscarR.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnBuscarR.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnBuscarR.TIPOIMAGEN = modControles.ctrButtonI.TipoImagen.cancelar;
            this.btnBuscarR.UseVisualStyleBackColor = true;
            this.btnBuscarR.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.btnBuscarR_PreviewKeyDown);
            // 
            // frmMedico
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(214)))), ((int)(((byte)(207)))), ((int)(((byte)(201)))));
            this.ClientSize = new System.Drawing.Size(405, 259);
            this.ControlBox = false;
            this.Controls.Add(this.pnlDireccion);
            this.Controls.Add(this.btnSalir);
            this.Controls.Add(this.btnBuscarM);
            this.Controls.Add(this.cmdAceptar);
            this.Controls.Add(this.btnBuscarR);
            this.Controls.Add(this.panel1);
            this.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmMedico";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Información Médico";
            this.Load += new System.EventHandler(this.frmMedico_Load);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.frmMedico_KeyPress);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmMedico_KeyDown);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.error)).EndInit();
            this.pnlDireccion.ResumeLayout(false);
            this.pnlDireccion.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panel1;
        public modControles.crtTextBox txtCod;
        private modControles.crtTextBox txtTelefono;
        private modControles.crtTextBox txtDireccion;
        private modControles.crtTextBox txtNombres;
        private System.Windows.Forms.DateTimePicker dtpFechaReceta;
        private modControles.crtTextBox txtEspecialidad;
        private System.Windows.Forms.ErrorProvider error;
        private modControles.crtTextBox txtcedula;
        private System.Windows.Forms.TextBox txtNombreClientes;
        private modControles.ctrButtonI btnBuscarR;
        private modControles.ctrButtonI cmdAceptar;
        private modControles.ctrButtonI btnBuscarM;
        private modControles.ctrButtonI btnSalir;
        private System.Windows.Forms.Panel pnlDireccion;
        private modControles.crtTextBox txtInh;
        private modControles.crtTextBox txtNumReceta;
        private modControles.ctrLabel ctrLabel1;
        private modControles.ctrLabel ctrLabel3;
        private modControles.ctrLabel ctrLabel2;
        private modControles.ctrLabel ctrLabel5;
        private modControles.ctrLabel ctrLabel4;
        private modControles.ctrLabel ctrLabel8;
        private modControles.ctrLabel ctrLabel7;
        private modControles.ctrLabel ctrLabel6;
    }
}
