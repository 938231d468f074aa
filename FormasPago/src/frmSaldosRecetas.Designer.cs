namespace FormasPago
{
    partial class frmSaldosRecetas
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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle15 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle9 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle10 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle11 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle12 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle13 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle14 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSaldosRecetas));
            this.dgDetalle = new System.Windows.Forms.DataGridView();
            this.codarticulo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.codigo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.nombre = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.abreviatura = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cantidad = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.fraccion = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ENTEROSFACT = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.UNIDADFACT = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ENTEROSSALDOS = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.UNIDADSALDOS = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.valor_pos = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.idclase = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.idlinea = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.idmarca = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.gves_psicotropico = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.saldototal = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ctrPanel1 = new modControles.ctrPanel(this.components);
            this.ctrLabel1 = new modControles.ctrLabel(this.components);
            this.txtUMPOS = new System.Windows.Forms.TextBox();
            this.txtNombreArt = new System.Windows.Forms.TextBox();
            this.txtUnidadFact = new modControles.crtTextBox();
            this.txtCodigoBarra = new System.Windows.Forms.TextBox();
            this.txtEnteroFact = new modControles.crtTextBox();
            this.panel13 = new System.Windows.Forms.Panel();
            this.ctrPanel11 = new modControles.ctrPanel(this.components);
            this.ctrLabel17 = new modControles.ctrLabel(this.components);
            this.ctrLabel15 = new modControles.ctrLabel(this.components);
            this.ctrPanel9 = new modControles.ctrPanel(this.components);
            this.ctrLabel9 = new modControles.ctrLabel(this.components);
            this.ctrLabel14 = new modControles.ctrLabel(this.components);
            this.ctrPanel10 = new modControles.ctrPanel(this.components);
            this.ctrLabel8 = new modControles.ctrLabel(this.components);
            this.ctrLabel13 = new modControles.ctrLabel(this.components);
            this.ctrPanel8 = new modControles.ctrPanel(this.components);
            this.ctrLabel5 = new modControles.ctrLabel(this.components);
            this.ctrLabel12 = new modControles.ctrLabel(this.components);
            this.ctrLabel11 = new modControles.ctrLabel(this.components);
            this.ctrLabel2 = new modControles.ctrLabel(this.components);
            this.txtFechaReceta = new modControles.crtTextBox();
            this.ctrPanel6 = new modControles.ctrPanel(this.components);
            this.ctrLabel18 = new modControles.ctrLabel(this.components);
            this.txtNumReceta = new modControles.crtTextBox();
            this.txtInh = new modControles.crtTextBox();
            this.txtEspecialidad = new modControles.crtTextBox();
            this.txtCod = new modControles.crtTextBox();
            this.ctrPanel7 = new modControles.ctrPanel(this.components);
            this.ctrLabel7 = new modControles.ctrLabel(this.components);
            this.txtNombres = new modControles.crtTextBox();
            this.ctrPanel5 = new modControles.ctrPanel(this.components);
            this.ctrLabel6 = new modControles.ctrLabel(this.components);
            this.txtEnteroReceta = new modControles.crtTextBox();
            this.ctrPanel4 = new modControles.ctrPanel(this.components);
            this.ctrLabel4 = new modControles.ctrLabel(this.components);
            this.txtUnidadReceta = new modControles.crtTextBox();
            this.ctrPanel3 = new modControles.ctrPanel(this.components);
            this.ctrLabel3 = new modControles.ctrLabel(this.components);
            this.ctrPanel2 = new modControles.ctrPanel(this.components);
            this.ctrLabel10 = new modControles.ctrLabel(this.components);
            this.txtUnidadSaldo = new modControles.crtTextBox();
            this.txtenteroSaldo = new modControles.crtTextBox();
            this.ctrPanel12 = new modControles.ctrPanel(this.components);
            this.ctrLabel16 = new modControles.ctrLabel(this.components);
            this.btnAceptar = new modControles.ctrButtonI(this.components);
            this.ctrButtonI1 = new modControles.ctrButtonI(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.dgDetalle)).BeginInit();
            this.ctrPanel1.SuspendLayout();
            this.panel13.SuspendLayout();
            this.ctrPanel11.SuspendLayout();
            this.ctrPanel9.SuspendLayout();
            this.ctrPanel10.SuspendLayout();
            this.ctrPanel8.SuspendLayout();
            this.ctrPanel6.SuspendLayout();
            this.ctrPanel7.SuspendLayout();
            this.ctrPanel5.SuspendLayout();
            this.ctrPanel4.SuspendLayout();
            this.ctrPanel3.SuspendLayout();
            this.ctrPanel2.SuspendLayout();
            this.ctrPanel12.SuspendLayout();
            this.SuspendLayout();
            // 
            // dgDetalle
            // 
            this.dgDetalle.AllowUserToAddRows = false;
            this.dgDetalle.AllowUserToResizeColumns = false;
            this.dgDetalle.AllowUserToResizeRows = false;
            this.dgDetalle.BackgroundColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgDetalle.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dgDetalle.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgDetalle.ColumnHeadersVisible = false;
            this.dgDetalle.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.codarticulo,
            this.codigo,
            this.nombre,
            this.abreviatura,
            this.cantidad,
            this.fraccion,
            this.ENTEROSFACT,
            this.UNIDADFACT,
            this.ENTEROSSALDOS,
            this.UNIDADSALDOS,
            this.valor_pos,
            this.idclase,
            this.idlinea,
            this.idmarca,
            this.gves_psicotropico,
            this.saldototal});
            this.dgDetalle.GridColor = System.Drawing.Color.Black;
            this.dgDetalle.Location = new System.Drawing.Point(4, 181);
            this.dgDetalle.Name = "dgDetalle";
            this.dgDetalle.RowHeadersVisible = false;
            this.dgDetalle.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dgDetalle.RowsDefaultCellStyle = dataGridViewCellStyle2;
            this.dgDetalle.RowTemplate.DefaultCellStyle.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dgDetalle.RowTemplate.DefaultCellStyle.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(229)))), ((int)(((byte)(172)))));
            this.dgDetalle.RowTemplate.DefaultCellStyle.SelectionForeColor = System.Drawing.Color.Black;
            this.dgDetalle.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgDetalle.Size = new System.Drawing.Size(935, 166);
            this.dgDetalle.TabIndex = 1047;
            this.dgDetalle.UserDeletingRow += new System.Windows.Forms.DataGridViewRowCancelEventHandler(this.dgDetalle_UserDeletingRow);
            this.dgDetalle.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgDetalle_CellEndEdit);
            this.dgDetalle.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.dgDetalle_EditingControlShowing);
            this.dgDetalle.CurrentCellChanged += new System.EventHandler(this.dgDetalle_CurrentCellChanged);
            this.dgDetalle.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dgDetalle_KeyDown);
            // 
            // codarticulo
            // 
            this.codarticulo.DataPropertyName = "codarticulo";
            dataGridViewCellStyle15.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.codarticulo.DefaultCellStyle = dataGridViewCellStyle15;
            this.codarticulo.HeaderText = "CODARTICULO";
            this.codarticulo.Name = "codarticulo";
            this.codarticulo.Visible = false;
            // 
            // codigo
            // 
            this.codigo.DataPropertyName = "codigo";
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.codigo.DefaultCellStyle = dataGridViewCellStyle3;
            this.codigo.HeaderText = "CÓDIGO";
            this.codigo.Name = "codigo";
            this.codigo.ReadOnly = true;
            // 
            // nombre
            // 
            this.nombre.DataPropertyName = "nombre";
            dataGridViewCellStyle4.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.nombre.DefaultCellStyle = dataGridViewCellStyle4;
            this.nombre.HeaderText = "NOMBRE";
            this.nombre.Name = "nombre";
            this.nombre.ReadOnly = true;
            this.nombre.Width = 364;
            // 
            // abreviatura
            // 
            dataGridViewCellStyle5.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.abreviatura.DefaultCellStyle = dataGridViewCellStyle5;
            this.abreviatura.HeaderText = "UMPOS";
            this.abreviatura.Name = "abreviatura";
            this.abreviatura.ReadOnly = true;
            this.abreviatura.Width = 49;
            // 
            // cantidad
            // 
            this.cantidad.DataPropertyName = "cantidad";
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle6.BackColor = System.Drawing.Color.Khaki;
            dataGridViewCellStyle6.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle6.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle6.SelectionBackColor = System.Drawing.Color.Khaki;
            dataGridViewCellStyle6.SelectionForeColor = System.Drawing.Color.Black;
            this.cantidad.DefaultCellStyle = dataGridViewCellStyle6;
            this.cantidad.HeaderText = "ENTEROS";
            this.cantidad.Name = "cantidad";
            this.cantidad.Width = 70;
            // 
            // fraccion
            // 
            this.fraccion.DataPropertyName = "fraccion";
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle7.BackColor = System.Drawing.Color.Khaki;
            dataGridViewCellStyle7.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle7.SelectionBackColor = System.Drawing.Color.Khaki;
            this.fraccion.DefaultCellStyle = dataGridViewCellStyle7;
            this.fraccion.HeaderText = "UNIDAD";
            this.fraccion.Name = "fraccion";
            this.fraccion.Width = 70;
            // 
            // ENTEROSFACT
            // 
            dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle8.BackColor = System.Drawing.Color.NavajoWhite;
            dataGridViewCellStyle8.SelectionBackColor = System.Drawing.Color.NavajoWhite;
            this.ENTEROSFACT.DefaultCellStyle = dataGridViewCellStyle8;
            this.ENTEROSFACT.HeaderText = "ENTFACT";
            this.ENTEROSFACT.Name = "ENTEROSFACT";
            this.ENTEROSFACT.Width = 69;
            // 
            // UNIDADFACT
            // 
            this.UNIDADFACT.DataPropertyName = "UNIDADFACT";
            dataGridViewCellStyle9.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle9.BackColor = System.Drawing.Color.NavajoWhite;
            dataGridViewCellStyle9.SelectionBackColor = System.Drawing.Color.NavajoWhite;
            this.UNIDADFACT.DefaultCellStyle = dataGridViewCellStyle9;
            this.UNIDADFACT.HeaderText = "UNFACT";
            this.UNIDADFACT.Name = "UNIDADFACT";
            this.UNIDADFACT.Width = 70;
            // 
            // ENTEROSSALDOS
            // 
            dataGridViewCellStyle10.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle10.BackColor = System.Drawing.Color.DarkSeaGreen;
            dataGridViewCellStyle10.SelectionBackColor = System.Drawing.Color.DarkSeaGreen;
            this.ENTEROSSALDOS.DefaultCellStyle = dataGridViewCellStyle10;
            this.ENTEROSSALDOS.HeaderText = "ENTSALDOS";
            this.ENTEROSSALDOS.Name = "ENTEROSSALDOS";
            this.ENTEROSSALDOS.ReadOnly = true;
            this.ENTEROSSALDOS.Width = 70;
            // 
            // UNIDADSALDOS
            // 
            dataGridViewCellStyle11.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle11.BackColor = System.Drawing.Color.DarkSeaGreen;
            dataGridViewCellStyle11.SelectionBackColor = System.Drawing.Color.DarkSeaGreen;
            dataGridViewCellStyle11.SelectionForeColor = System.Drawing.Color.Black;
            this.UNIDADSALDOS.DefaultCellStyle = dataGridViewCellStyle11;
            this.UNIDADSALDOS.HeaderText = "UNSALDOS";
            this.UNIDADSALDOS.Name = "UNIDADSALDOS";
            this.UNIDADSALDOS.ReadOnly = true;
            this.UNIDADSALDOS.Width = 70;
            // 
            // valor_pos
            // 
            this.valor_pos.DataPropertyName = "valor_pos";
            this.valor_pos.HeaderText = "valor_pos";
            this.valor_pos.Name = "valor_pos";
            this.valor_pos.ReadOnly = true;
            this.valor_pos.Visible = false;
            // 
            // idclase
            // 
            this.idclase.DataPropertyName = "idclase";
            dataGridViewCellStyle12.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle12.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle12.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle12.Format = "N3";
            dataGridViewCellStyle12.NullValue = null;
            this.idclase.DefaultCellStyle = dataGridViewCellStyle12;
            this.idclase.HeaderText = "IDCLASE";
            this.idclase.Name = "idclase";
            this.idclase.ReadOnly = true;
            this.idclase.Visible = false;
            this.idclase.Width = 70;
            // 
            // idlinea
            // 
            this.idlinea.DataPropertyName = "idlinea";
            dataGridViewCellStyle13.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle13.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle13.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle13.Format = "N3";
            dataGridViewCellStyle13.NullValue = null;
            this.idlinea.DefaultCellStyle = dataGridViewCellStyle13;
            this.idlinea.HeaderText = "IDLINEA";
            this.idlinea.Name = "idlinea";
            this.idlinea.ReadOnly = true;
            this.idlinea.Visible = false;
            this.idlinea.Width = 70;
            // 
            // idmarca
            // 
            this.idmarca.DataPropertyName = "idmarca";
            dataGridViewCellStyle14.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle14.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle14.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle14.Format = "N3";
            dataGridViewCellStyle14.NullValue = null;
            this.idmarca.DefaultCellStyle = dataGridViewCellStyle14;
            this.idmarca.HeaderText = "IDMARCA";
            this.idmarca.Name = "idmarca";
            this.idmarca.ReadOnly = true;
            this.idmarca.Visible = false;
            this.idmarca.Width = 70;
            // 
            // gves_psicotropico
            // 
            this.gves_psicotropico.HeaderText = "es_psicotropico";
            this.gves_psicotropico.Name = "gves_psicotropico";
            this.gves_psicotropico.Visible = false;
            // 
            // saldototal
            // 
            this.saldototal.HeaderText = "saldototal";
            this.saldototal.Name = "saldototal";
            this.saldototal.Visible = false;
            // 
            // ctrPanel1
            // 
            this.ctrPanel1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("ctrPanel1.BackgroundImage")));
            this.ctrPanel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.ctrPanel1.Controls.Add(this.ctrLabel1);
            this.ctrPanel1.Location = new System.Drawing.Point(4, 142);
            this.ctrPanel1.Name = "ctrPanel1";
            this.ctrPanel1.Size = new System.Drawing.Size(103, 21);
            this.ctrPanel1.TabIndex = 1069;
            this.ctrPanel1.TIPOIMAGEN = modControles.ctrPanel.TipoImagen.Estirar;
            // 
            // ctrLabel1
            // 
            this.ctrLabel1.ASIGNARCOLOR = modControles.ctrLabel.ColorLabel.EtiquetaDatosObligatorios;
            this.ctrLabel1.AutoSize = true;
            this.ctrLabel1.BackColor = System.Drawing.Color.Transparent;
            this.ctrLabel1.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ctrLabel1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(73)))), ((int)(((byte)(153)))));
            this.ctrLabel1.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.ctrLabel1.Location = new System.Drawing.Point(26, 3);
            this.ctrLabel1.Margin = new System.Windows.Forms.Padding(3);
            this.ctrLabel1.Name = "ctrLabel1";
            this.ctrLabel1.Size = new System.Drawing.Size(49, 14);
            this.ctrLabel1.TabIndex = 0;
            this.ctrLabel1.Text = "CÓDIGO";
            this.ctrLabel1.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // txtUMPOS
            // 
            this.txtUMPOS.BackColor = System.Drawing.Color.White;
            this.txtUMPOS.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtUMPOS.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtUMPOS.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtUMPOS.Location = new System.Drawing.Point(469, 162);
            this.txtUMPOS.Name = "txtUMPOS";
            this.txtUMPOS.ReadOnly = true;
            this.txtUMPOS.Size = new System.Drawing.Size(50, 20);
            this.txtUMPOS.TabIndex = 1048;
            this.txtUMPOS.TabStop = false;
            // 
            // txtNombreArt
            // 
            this.txtNombreArt.BackColor = System.Drawing.Color.White;
            this.txtNombreArt.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtNombreArt.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtNombreArt.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtNombreArt.Location = new System.Drawing.Point(106, 162);
            this.txtNombreArt.Name = "txtNombreArt";
            this.txtNombreArt.ReadOnly = true;
            this.txtNombreArt.Size = new System.Drawing.Size(364, 20);
            this.txtNombreArt.TabIndex = 1046;
            this.txtNombreArt.TabStop = false;
            // 
            // txtUnidadFact
            // 
            this.txtUnidadFact.BackColor = System.Drawing.Color.White;
            this.txtUnidadFact.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtUnidadFact.Enabled = false;
            this.txtUnidadFact.Location = new System.Drawing.Point(727, 162);
            this.txtUnidadFact.Name = "txtUnidadFact";
            this.txtUnidadFact.ReadOnly = true;
            this.txtUnidadFact.Size = new System.Drawing.Size(72, 20);
            this.txtUnidadFact.TabIndex = 5;
            this.txtUnidadFact.TabStop = false;
            this.txtUnidadFact.Tag = "5";
            this.txtUnidadFact.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtUnidadFact.Texto = "";
            this.txtUnidadFact.TIPOTEXTBOX = modControles.crtTextBox.TipoTB.Numerico;
            this.txtUnidadFact.ValidationMode = modControles.crtTextBox.ValidationModes.None;
            this.txtUnidadFact.ValidationText = "";
            this.txtUnidadFact.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtUnidadFact_KeyDown);
            this.txtUnidadFact.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtEnteroReceta_KeyPress);
            // 
            // txtCodigoBarra
            // 
            this.txtCodigoBarra.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtCodigoBarra.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtCodigoBarra.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtCodigoBarra.Location = new System.Drawing.Point(4, 162);
            this.txtCodigoBarra.Name = "txtCodigoBarra";
            this.txtCodigoBarra.Size = new System.Drawing.Size(103, 20);
            this.txtCodigoBarra.TabIndex = 0;
            this.txtCodigoBarra.Tag = "";
            this.txtCodigoBarra.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtCodigoBarra_KeyDown);
            this.txtCodigoBarra.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtCodigoBarra_KeyPress);
            // 
            // txtEnteroFact
            // 
            this.txtEnteroFact.BackColor = System.Drawing.Color.White;
            this.txtEnteroFact.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtEnteroFact.Enabled = false;
            this.txtEnteroFact.Location = new System.Drawing.Point(658, 162);
            this.txtEnteroFact.Name = "txtEnteroFact";
            this.txtEnteroFact.ReadOnly = true;
            this.txtEnteroFact.Size = new System.Drawing.Size(70, 20);
            this.txtEnteroFact.TabIndex = 4;
            this.txtEnteroFact.TabStop = false;
            this.txtEnteroFact.Tag = "4";
            this.txtEnteroFact.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtEnteroFact.Texto = "";
            this.txtEnteroFact.TIPOTEXTBOX = modControles.crtTextBox.TipoTB.Numerico;
            this.txtEnteroFact.ValidationMode = modControles.crtTextBox.ValidationModes.None;
            this.txtEnteroFact.ValidationText = "";
            this.txtEnteroFact.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtEnteroFact_KeyDown);
            this.txtEnteroFact.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtEnteroReceta_KeyPress);
            // 
            // panel13
            // 
            this.panel13.BackColor = System.Drawing.Color.Transparent;
            this.panel13.Controls.Add(this.ctrPanel11);
            this.panel13.Controls.Add(this.ctrLabel15);
            this.panel13.Controls.Add(this.ctrPanel9);
            this.panel13.Controls.Add(this.ctrLabel14);
            this.panel13.Controls.Add(this.ctrPanel10);
            this.panel13.Controls.Add(this.dgDetalle);
            this.panel13.Controls.Add(this.ctrLabel13);
            this.panel13.Controls.Add(this.ctrPanel8);
            this.panel13.Controls.Add(this.ctrLabel12);
            this.panel13.Controls.Add(this.ctrLabel11);
            this.panel13.Controls.Add(this.ctrLabel2);
            this.panel13.Controls.Add(this.txtFechaReceta);
            this.panel13.Controls.Add(this.ctrPanel6);
            this.panel13.Controls.Add(this.txtInh);
            this.panel13.Controls.Add(this.txtEspecialidad);
            this.panel13.Controls.Add(this.txtCod);
            this.panel13.Controls.Add(this.ctrPanel7);
            this.panel13.Controls.Add(this.txtNombres);
            this.panel13.Controls.Add(this.ctrPanel5);
            this.panel13.Controls.Add(this.txtNumReceta);
            this.panel13.Controls.Add(this.ctrPanel4);
            this.panel13.Controls.Add(this.txtEnteroReceta);
            this.panel13.Controls.Add(this.ctrPanel3);
            this.panel13.Controls.Add(this.txtCodigoBarra);
            this.panel13.Controls.Add(this.ctrPanel2);
            this.panel13.Controls.Add(this.txtUnidadReceta);
            this.panel13.Controls.Add(this.ctrPanel1);
            this.panel13.Controls.Add(this.txtNombreArt);
            this.panel13.Controls.Add(this.txtUMPOS);
            this.panel13.Controls.Add(this.txtEnteroFact);
            this.panel13.Controls.Add(this.txtUnidadFact);
            this.panel13.Controls.Add(this.txtUnidadSaldo);
            this.panel13.Controls.Add(this.txtenteroSaldo);
            this.panel13.Controls.Add(this.ctrPanel12);
            this.panel13.Location = new System.Drawing.Point(-2, -1);
            this.panel13.Name = "panel13";
            this.panel13.Size = new System.Drawing.Size(940, 402);
            this.panel13.TabIndex = 1065;
            // 
            // ctrPanel11
            // 
            this.ctrPanel11.BackColor = System.Drawing.Color.White;
            this.ctrPanel11.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("ctrPanel11.BackgroundImage")));
            this.ctrPanel11.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.ctrPanel11.Controls.Add(this.ctrLabel17);
            this.ctrPanel11.Location = new System.Drawing.Point(658, 122);
            this.ctrPanel11.Name = "ctrPanel11";
            this.ctrPanel11.Size = new System.Drawing.Size(141, 21);
            this.ctrPanel11.TabIndex = 1074;
            this.ctrPanel11.TIPOIMAGEN = modControles.ctrPanel.TipoImagen.Estirar;
            // 
            // ctrLabel17
            // 
            this.ctrLabel17.ASIGNARCOLOR = modControles.ctrLabel.ColorLabel.EtiquetaDatosObligatorios;
            this.ctrLabel17.AutoSize = true;
            this.ctrLabel17.BackColor = System.Drawing.Color.Transparent;
            this.ctrLabel17.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ctrLabel17.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(73)))), ((int)(((byte)(153)))));
            this.ctrLabel17.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.ctrLabel17.Location = new System.Drawing.Point(43, 2);
            this.ctrLabel17.Margin = new System.Windows.Forms.Padding(3);
            this.ctrLabel17.Name = "ctrLabel17";
            this.ctrLabel17.Size = new System.Drawing.Size(58, 14);
            this.ctrLabel17.TabIndex = 1077;
            this.ctrLabel17.Text = "FACTURA";
            this.ctrLabel17.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // ctrLabel15
            // 
            this.ctrLabel15.ASIGNARCOLOR = modControles.ctrLabel.ColorLabel.EtiquetaDatosObligatorios;
            this.ctrLabel15.AutoSize = true;
            this.ctrLabel15.BackColor = System.Drawing.Color.Transparent;
            this.ctrLabel15.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ctrLabel15.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(73)))), ((int)(((byte)(153)))));
            this.ctrLabel15.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.ctrLabel15.Location = new System.Drawing.Point(561, 85);
            this.ctrLabel15.Margin = new System.Windows.Forms.Padding(3);
            this.ctrLabel15.Name = "ctrLabel15";
            this.ctrLabel15.Size = new System.Drawing.Size(75, 14);
            this.ctrLabel15.TabIndex = 37;
            this.ctrLabel15.Text = "Especialidad";
            this.ctrLabel15.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // ctrPanel9
            // 
            this.ctrPanel9.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("ctrPanel9.BackgroundImage")));
            this.ctrPanel9.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.ctrPanel9.Controls.Add(this.ctrLabel9);
            this.ctrPanel9.Location = new System.Drawing.Point(727, 142);
            this.ctrPanel9.Name = "ctrPanel9";
            this.ctrPanel9.Size = new System.Drawing.Size(72, 21);
            this.ctrPanel9.TabIndex = 1074;
            this.ctrPanel9.TIPOIMAGEN = modControles.ctrPanel.TipoImagen.Estirar;
            // 
            // ctrLabel9
            // 
            this.ctrLabel9.ASIGNARCOLOR = modControles.ctrLabel.ColorLabel.EtiquetaDatosObligatorios;
            this.ctrLabel9.AutoSize = true;
            this.ctrLabel9.BackColor = System.Drawing.Color.Transparent;
            this.ctrLabel9.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ctrLabel9.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(73)))), ((int)(((byte)(153)))));
            this.ctrLabel9.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.ctrLabel9.Location = new System.Drawing.Point(13, 3);
            this.ctrLabel9.Margin = new System.Windows.Forms.Padding(3);
            this.ctrLabel9.Name = "ctrLabel9";
            this.ctrLabel9.Size = new System.Drawing.Size(46, 14);
            this.ctrLabel9.TabIndex = 4;
            this.ctrLabel9.Text = "UNIDAD";
            this.ctrLabel9.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // ctrLabel14
            // 
            this.ctrLabel14.ASIGNARCOLOR = modControles.ctrLabel.ColorLabel.EtiquetaDatosObligatorios;
            this.ctrLabel14.AutoSize = true;
            this.ctrLabel14.BackColor = System.Drawing.Color.Transparent;
            this.ctrLabel14.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ctrLabel14.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(73)))), ((int)(((byte)(153)))));
            this.ctrLabel14.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.ctrLabel14.Location = new System.Drawing.Point(561, 57);
            this.ctrLabel14.Margin = new System.Windows.Forms.Padding(3);
            this.ctrLabel14.Name = "ctrLabel14";
            this.ctrLabel14.Size = new System.Drawing.Size(79, 14);
            this.ctrLabel14.TabIndex = 36;
            this.ctrLabel14.Text = "Fecha Receta";
            this.ctrLabel14.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // ctrPanel10
            // 
            this.ctrPanel10.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("ctrPanel10.BackgroundImage")));
            this.ctrPanel10.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.ctrPanel10.Controls.Add(this.ctrLabel8);
            this.ctrPanel10.Location = new System.Drawing.Point(867, 142);
            this.ctrPanel10.Name = "ctrPanel10";
            this.ctrPanel10.Size = new System.Drawing.Size(72, 21);
            this.ctrPanel10.TabIndex = 1073;
            this.ctrPanel10.TIPOIMAGEN = modControles.ctrPanel.TipoImagen.Estirar;
            // 
            // ctrLabel8
            // 
            this.ctrLabel8.ASIGNARCOLOR = modControles.ctrLabel.ColorLabel.EtiquetaDatosObligatorios;
            this.ctrLabel8.AutoSize = true;
            this.ctrLabel8.BackColor = System.Drawing.Color.Transparent;
            this.ctrLabel8.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ctrLabel8.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(73)))), ((int)(((byte)(153)))));
            this.ctrLabel8.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.ctrLabel8.Location = new System.Drawing.Point(13, 3);
            this.ctrLabel8.Margin = new System.Windows.Forms.Padding(3);
            this.ctrLabel8.Name = "ctrLabel8";
            this.ctrLabel8.Size = new System.Drawing.Size(46, 14);
            this.ctrLabel8.TabIndex = 4;
            this.ctrLabel8.Text = "UNIDAD";
            this.ctrLabel8.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // ctrLabel13
            // 
            this.ctrLabel13.ASIGNARCOLOR = modControles.ctrLabel.ColorLabel.EtiquetaDatosObligatorios;
            this.ctrLabel13.AutoSize = true;
            this.ctrLabel13.BackColor = System.Drawing.Color.Transparent;
            this.ctrLabel13.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ctrLabel13.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(73)))), ((int)(((byte)(153)))));
            this.ctrLabel13.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.ctrLabel13.Location = new System.Drawing.Point(561, 32);
            this.ctrLabel13.Margin = new System.Windows.Forms.Padding(3);
            this.ctrLabel13.Name = "ctrLabel13";
            this.ctrLabel13.Size = new System.Drawing.Size(33, 14);
            this.ctrLabel13.TabIndex = 35;
            this.ctrLabel13.Text = "# INH";
            this.ctrLabel13.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // ctrPanel8
            // 
            this.ctrPanel8.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("ctrPanel8.BackgroundImage")));
            this.ctrPanel8.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.ctrPanel8.Controls.Add(this.ctrLabel5);
            this.ctrPanel8.Location = new System.Drawing.Point(588, 142);
            this.ctrPanel8.Name = "ctrPanel8";
            this.ctrPanel8.Size = new System.Drawing.Size(71, 21);
            this.ctrPanel8.TabIndex = 1072;
            this.ctrPanel8.TIPOIMAGEN = modControles.ctrPanel.TipoImagen.Estirar;
            // 
            // ctrLabel5
            // 
            this.ctrLabel5.ASIGNARCOLOR = modControles.ctrLabel.ColorLabel.EtiquetaDatosObligatorios;
            this.ctrLabel5.AutoSize = true;
            this.ctrLabel5.BackColor = System.Drawing.Color.Transparent;
            this.ctrLabel5.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ctrLabel5.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(73)))), ((int)(((byte)(153)))));
            this.ctrLabel5.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.ctrLabel5.Location = new System.Drawing.Point(13, 3);
            this.ctrLabel5.Margin = new System.Windows.Forms.Padding(3);
            this.ctrLabel5.Name = "ctrLabel5";
            this.ctrLabel5.Size = new System.Drawing.Size(46, 14);
            this.ctrLabel5.TabIndex = 4;
            this.ctrLabel5.Text = "UNIDAD";
            this.ctrLabel5.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // ctrLabel12
            // 
            this.ctrLabel12.ASIGNARCOLOR = modControles.ctrLabel.ColorLabel.EtiquetaDatosObligatorios;
            this.ctrLabel12.AutoSize = true;
            this.ctrLabel12.BackColor = System.Drawing.Color.Transparent;
            this.ctrLabel12.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ctrLabel12.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(73)))), ((int)(((byte)(153)))));
            this.ctrLabel12.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.ctrLabel12.Location = new System.Drawing.Point(58, 85);
            this.ctrLabel12.Margin = new System.Windows.Forms.Padding(3);
            this.ctrLabel12.Name = "ctrLabel12";
            this.ctrLabel12.Size = new System.Drawing.Size(58, 14);
            this.ctrLabel12.TabIndex = 34;
            this.ctrLabel12.Text = "Nombres";
            this.ctrLabel12.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // ctrLabel11
            // 
            this.ctrLabel11.ASIGNARCOLOR = modControles.ctrLabel.ColorLabel.EtiquetaDatosObligatorios;
            this.ctrLabel11.AutoSize = true;
            this.ctrLabel11.BackColor = System.Drawing.Color.Transparent;
            this.ctrLabel11.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ctrLabel11.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(73)))), ((int)(((byte)(153)))));
            this.ctrLabel11.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.ctrLabel11.Location = new System.Drawing.Point(58, 56);
            this.ctrLabel11.Margin = new System.Windows.Forms.Padding(3);
            this.ctrLabel11.Name = "ctrLabel11";
            this.ctrLabel11.Size = new System.Drawing.Size(72, 14);
            this.ctrLabel11.TabIndex = 33;
            this.ctrLabel11.Text = "Cod Médico";
            this.ctrLabel11.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // ctrLabel2
            // 
            this.ctrLabel2.ASIGNARCOLOR = modControles.ctrLabel.ColorLabel.EtiquetaDatosObligatorios;
            this.ctrLabel2.AutoSize = true;
            this.ctrLabel2.BackColor = System.Drawing.Color.Transparent;
            this.ctrLabel2.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ctrLabel2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(73)))), ((int)(((byte)(153)))));
            this.ctrLabel2.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.ctrLabel2.Location = new System.Drawing.Point(58, 29);
            this.ctrLabel2.Margin = new System.Windows.Forms.Padding(3);
            this.ctrLabel2.Name = "ctrLabel2";
            this.ctrLabel2.Size = new System.Drawing.Size(49, 14);
            this.ctrLabel2.TabIndex = 1;
            this.ctrLabel2.Text = "RECETA";
            this.ctrLabel2.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // txtFechaReceta
            // 
            this.txtFechaReceta.BackColor = System.Drawing.Color.White;
            this.txtFechaReceta.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtFechaReceta.Location = new System.Drawing.Point(658, 54);
            this.txtFechaReceta.Name = "txtFechaReceta";
            this.txtFechaReceta.ReadOnly = true;
            this.txtFechaReceta.Size = new System.Drawing.Size(134, 20);
            this.txtFechaReceta.TabIndex = 8;
            this.txtFechaReceta.Tag = "8";
            this.txtFechaReceta.Texto = "";
            this.txtFechaReceta.TIPOTEXTBOX = modControles.crtTextBox.TipoTB.Texto;
            this.txtFechaReceta.ValidationMode = modControles.crtTextBox.ValidationModes.None;
            this.txtFechaReceta.ValidationText = "";
            this.txtFechaReceta.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtFechaReceta_KeyDown);
            // 
            // ctrPanel6
            // 
            this.ctrPanel6.BackColor = System.Drawing.Color.White;
            this.ctrPanel6.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("ctrPanel6.BackgroundImage")));
            this.ctrPanel6.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.ctrPanel6.Controls.Add(this.ctrLabel18);
            this.ctrPanel6.Location = new System.Drawing.Point(798, 122);
            this.ctrPanel6.Name = "ctrPanel6";
            this.ctrPanel6.Size = new System.Drawing.Size(141, 21);
            this.ctrPanel6.TabIndex = 1073;
            this.ctrPanel6.TIPOIMAGEN = modControles.ctrPanel.TipoImagen.Estirar;
            // 
            // ctrLabel18
            // 
            this.ctrLabel18.ASIGNARCOLOR = modControles.ctrLabel.ColorLabel.EtiquetaDatosObligatorios;
            this.ctrLabel18.AutoSize = true;
            this.ctrLabel18.BackColor = System.Drawing.Color.Transparent;
            this.ctrLabel18.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ctrLabel18.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(73)))), ((int)(((byte)(153)))));
            this.ctrLabel18.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.ctrLabel18.Location = new System.Drawing.Point(43, 2);
            this.ctrLabel18.Margin = new System.Windows.Forms.Padding(3);
            this.ctrLabel18.Name = "ctrLabel18";
            this.ctrLabel18.Size = new System.Drawing.Size(51, 14);
            this.ctrLabel18.TabIndex = 1078;
            this.ctrLabel18.Text = "SALDOS";
            this.ctrLabel18.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // txtNumReceta
            // 
            this.txtNumReceta.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(55)))), ((int)(((byte)(122)))), ((int)(((byte)(190)))));
            this.txtNumReceta.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtNumReceta.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtNumReceta.ForeColor = System.Drawing.Color.White;
            this.txtNumReceta.Location = new System.Drawing.Point(147, 21);
            this.txtNumReceta.Name = "txtNumReceta";
            this.txtNumReceta.ReadOnly = true;
            this.txtNumReceta.Size = new System.Drawing.Size(128, 22);
            this.txtNumReceta.TabIndex = 4;
            this.txtNumReceta.Tag = "4";
            this.txtNumReceta.Text = "00000000";
            this.txtNumReceta.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtNumReceta.Texto = "00000000";
            this.txtNumReceta.TIPOTEXTBOX = modControles.crtTextBox.TipoTB.Numerico;
            this.txtNumReceta.ValidationMode = modControles.crtTextBox.ValidationModes.None;
            this.txtNumReceta.ValidationText = "";
            // 
            // txtInh
            // 
            this.txtInh.BackColor = System.Drawing.Color.White;
            this.txtInh.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtInh.Location = new System.Drawing.Point(658, 26);
            this.txtInh.Name = "txtInh";
            this.txtInh.ReadOnly = true;
            this.txtInh.Size = new System.Drawing.Size(134, 20);
            this.txtInh.TabIndex = 7;
            this.txtInh.Tag = "7";
            this.txtInh.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtInh.Texto = "";
            this.txtInh.TIPOTEXTBOX = modControles.crtTextBox.TipoTB.Numerico;
            this.txtInh.ValidationMode = modControles.crtTextBox.ValidationModes.None;
            this.txtInh.ValidationText = "";
            this.txtInh.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtInh_KeyDown);
            // 
            // txtEspecialidad
            // 
            this.txtEspecialidad.BackColor = System.Drawing.Color.White;
            this.txtEspecialidad.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtEspecialidad.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtEspecialidad.Location = new System.Drawing.Point(658, 83);
            this.txtEspecialidad.Name = "txtEspecialidad";
            this.txtEspecialidad.ReadOnly = true;
            this.txtEspecialidad.Size = new System.Drawing.Size(251, 20);
            this.txtEspecialidad.TabIndex = 9;
            this.txtEspecialidad.Tag = "9";
            this.txtEspecialidad.Texto = "";
            this.txtEspecialidad.TIPOTEXTBOX = modControles.crtTextBox.TipoTB.Texto;
            this.txtEspecialidad.ValidationMode = modControles.crtTextBox.ValidationModes.None;
            this.txtEspecialidad.ValidationText = "";
            this.txtEspecialidad.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtEspecialidad_KeyDown);
            // 
            // txtCod
            // 
            this.txtCod.BackColor = System.Drawing.Color.White;
            this.txtCod.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtCod.Location = new System.Drawing.Point(147, 54);
            this.txtCod.Name = "txtCod";
            this.txtCod.ReadOnly = true;
            this.txtCod.Size = new System.Drawing.Size(128, 20);
            this.txtCod.TabIndex = 5;
            this.txtCod.Tag = "5";
            this.txtCod.Texto = "";
            this.txtCod.TIPOTEXTBOX = modControles.crtTextBox.TipoTB.Texto;
            this.txtCod.ValidationMode = modControles.crtTextBox.ValidationModes.None;
            this.txtCod.ValidationText = "";
            this.txtCod.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtCod_KeyDown);
            // 
            // ctrPanel7
            // 
            this.ctrPanel7.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("ctrPanel7.BackgroundImage")));
            this.ctrPanel7.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.ctrPanel7.Controls.Add(this.ctrLabel7);
            this.ctrPanel7.Location = new System.Drawing.Point(798, 142);
            this.ctrPanel7.Name = "ctrPanel7";
            this.ctrPanel7.Size = new System.Drawing.Size(70, 21);
            this.ctrPanel7.TabIndex = 1072;
            this.ctrPanel7.TIPOIMAGEN = modControles.ctrPanel.TipoImagen.Estirar;
            // 
            // ctrLabel7
            // 
            this.ctrLabel7.ASIGNARCOLOR = modControles.ctrLabel.ColorLabel.EtiquetaDatosObligatorios;
            this.ctrLabel7.AutoSize = true;
            this.ctrLabel7.BackColor = System.Drawing.Color.Transparent;
            this.ctrLabel7.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ctrLabel7.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(73)))), ((int)(((byte)(153)))));
            this.ctrLabel7.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.ctrLabel7.Location = new System.Drawing.Point(9, 3);
            this.ctrLabel7.Margin = new System.Windows.Forms.Padding(3);
            this.ctrLabel7.Name = "ctrLabel7";
            this.ctrLabel7.Size = new System.Drawing.Size(55, 14);
            this.ctrLabel7.TabIndex = 6;
            this.ctrLabel7.Text = "ENTEROS";
            this.ctrLabel7.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // txtNombres
            // 
            this.txtNombres.BackColor = System.Drawing.Color.White;
            this.txtNombres.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtNombres.Location = new System.Drawing.Point(147, 83);
            this.txtNombres.Name = "txtNombres";
            this.txtNombres.ReadOnly = true;
            this.txtNombres.Size = new System.Drawing.Size(381, 20);
            this.txtNombres.TabIndex = 6;
            this.txtNombres.Tag = "6";
            this.txtNombres.Texto = "";
            this.txtNombres.TIPOTEXTBOX = modControles.crtTextBox.TipoTB.Texto;
            this.txtNombres.ValidationMode = modControles.crtTextBox.ValidationModes.None;
            this.txtNombres.ValidationText = "";
            this.txtNombres.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtNombres_KeyDown);
            // 
            // ctrPanel5
            // 
            this.ctrPanel5.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("ctrPanel5.BackgroundImage")));
            this.ctrPanel5.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.ctrPanel5.Controls.Add(this.ctrLabel6);
            this.ctrPanel5.Location = new System.Drawing.Point(658, 142);
            this.ctrPanel5.Name = "ctrPanel5";
            this.ctrPanel5.Size = new System.Drawing.Size(70, 21);
            this.ctrPanel5.TabIndex = 1071;
            this.ctrPanel5.TIPOIMAGEN = modControles.ctrPanel.TipoImagen.Estirar;
            // 
            // ctrLabel6
            // 
            this.ctrLabel6.ASIGNARCOLOR = modControles.ctrLabel.ColorLabel.EtiquetaDatosObligatorios;
            this.ctrLabel6.AutoSize = true;
            this.ctrLabel6.BackColor = System.Drawing.Color.Transparent;
            this.ctrLabel6.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ctrLabel6.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(73)))), ((int)(((byte)(153)))));
            this.ctrLabel6.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.ctrLabel6.Location = new System.Drawing.Point(9, 3);
            this.ctrLabel6.Margin = new System.Windows.Forms.Padding(3);
            this.ctrLabel6.Name = "ctrLabel6";
            this.ctrLabel6.Size = new System.Drawing.Size(55, 14);
            this.ctrLabel6.TabIndex = 5;
            this.ctrLabel6.Text = "ENTEROS";
            this.ctrLabel6.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // txtEnteroReceta
            // 
            this.txtEnteroReceta.BackColor = System.Drawing.Color.White;
            this.txtEnteroReceta.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtEnteroReceta.Location = new System.Drawing.Point(518, 162);
            this.txtEnteroReceta.Name = "txtEnteroReceta";
            this.txtEnteroReceta.Size = new System.Drawing.Size(71, 20);
            this.txtEnteroReceta.TabIndex = 2;
            this.txtEnteroReceta.TabStop = false;
            this.txtEnteroReceta.Tag = "2";
            this.txtEnteroReceta.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtEnteroReceta.Texto = "";
            this.txtEnteroReceta.TIPOTEXTBOX = modControles.crtTextBox.TipoTB.Numerico;
            this.txtEnteroReceta.ValidationMode = modControles.crtTextBox.ValidationModes.None;
            this.txtEnteroReceta.ValidationText = "";
            this.txtEnteroReceta.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtEnteroReceta_KeyDown);
            this.txtEnteroReceta.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtEnteroReceta_KeyPress);
            // 
            // ctrPanel4
            // 
            this.ctrPanel4.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("ctrPanel4.BackgroundImage")));
            this.ctrPanel4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.ctrPanel4.Controls.Add(this.ctrLabel4);
            this.ctrPanel4.Location = new System.Drawing.Point(518, 142);
            this.ctrPanel4.Name = "ctrPanel4";
            this.ctrPanel4.Size = new System.Drawing.Size(71, 21);
            this.ctrPanel4.TabIndex = 1071;
            this.ctrPanel4.TIPOIMAGEN = modControles.ctrPanel.TipoImagen.Estirar;
            // 
            // ctrLabel4
            // 
            this.ctrLabel4.ASIGNARCOLOR = modControles.ctrLabel.ColorLabel.EtiquetaDatosObligatorios;
            this.ctrLabel4.AutoSize = true;
            this.ctrLabel4.BackColor = System.Drawing.Color.Transparent;
            this.ctrLabel4.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ctrLabel4.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(73)))), ((int)(((byte)(153)))));
            this.ctrLabel4.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.ctrLabel4.Location = new System.Drawing.Point(9, 3);
            this.ctrLabel4.Margin = new System.Windows.Forms.Padding(3);
            this.ctrLabel4.Name = "ctrLabel4";
            this.ctrLabel4.Size = new System.Drawing.Size(55, 14);
            this.ctrLabel4.TabIndex = 3;
            this.ctrLabel4.Text = "ENTEROS";
            this.ctrLabel4.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // txtUnidadReceta
            // 
            this.txtUnidadReceta.BackColor = System.Drawing.Color.White;
            this.txtUnidadReceta.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtUnidadReceta.Location = new System.Drawing.Point(588, 162);
            this.txtUnidadReceta.Name = "txtUnidadReceta";
            this.txtUnidadReceta.Size = new System.Drawing.Size(71, 20);
            this.txtUnidadReceta.TabIndex = 3;
            this.txtUnidadReceta.TabStop = false;
            this.txtUnidadReceta.Tag = "3";
            this.txtUnidadReceta.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtUnidadReceta.Texto = "";
            this.txtUnidadReceta.TIPOTEXTBOX = modControles.crtTextBox.TipoTB.Numerico;
            this.txtUnidadReceta.ValidationMode = modControles.crtTextBox.ValidationModes.None;
            this.txtUnidadReceta.ValidationText = "";
            this.txtUnidadReceta.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtUnidadReceta_KeyDown);
            this.txtUnidadReceta.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtEnteroReceta_KeyPress);
            // 
            // ctrPanel3
            // 
            this.ctrPanel3.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("ctrPanel3.BackgroundImage")));
            this.ctrPanel3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.ctrPanel3.Controls.Add(this.ctrLabel3);
            this.ctrPanel3.Location = new System.Drawing.Point(469, 142);
            this.ctrPanel3.Name = "ctrPanel3";
            this.ctrPanel3.Size = new System.Drawing.Size(50, 21);
            this.ctrPanel3.TabIndex = 1070;
            this.ctrPanel3.TIPOIMAGEN = modControles.ctrPanel.TipoImagen.Estirar;
            // 
            // ctrLabel3
            // 
            this.ctrLabel3.ASIGNARCOLOR = modControles.ctrLabel.ColorLabel.EtiquetaDatosObligatorios;
            this.ctrLabel3.AutoSize = true;
            this.ctrLabel3.BackColor = System.Drawing.Color.Transparent;
            this.ctrLabel3.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ctrLabel3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(73)))), ((int)(((byte)(153)))));
            this.ctrLabel3.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.ctrLabel3.Location = new System.Drawing.Point(2, 3);
            this.ctrLabel3.Margin = new System.Windows.Forms.Padding(3);
            this.ctrLabel3.Name = "ctrLabel3";
            this.ctrLabel3.Size = new System.Drawing.Size(46, 14);
            this.ctrLabel3.TabIndex = 2;
            this.ctrLabel3.Text = "UMPOS";
            this.ctrLabel3.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // ctrPanel2
            // 
            this.ctrPanel2.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("ctrPanel2.BackgroundImage")));
            this.ctrPanel2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.ctrPanel2.Controls.Add(this.ctrLabel10);
            this.ctrPanel2.Location = new System.Drawing.Point(106, 142);
            this.ctrPanel2.Name = "ctrPanel2";
            this.ctrPanel2.Size = new System.Drawing.Size(364, 21);
            this.ctrPanel2.TabIndex = 1070;
            this.ctrPanel2.TIPOIMAGEN = modControles.ctrPanel.TipoImagen.Estirar;
            // 
            // ctrLabel10
            // 
            this.ctrLabel10.ASIGNARCOLOR = modControles.ctrLabel.ColorLabel.EtiquetaDatosObligatorios;
            this.ctrLabel10.AutoSize = true;
            this.ctrLabel10.BackColor = System.Drawing.Color.Transparent;
            this.ctrLabel10.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ctrLabel10.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(73)))), ((int)(((byte)(153)))));
            this.ctrLabel10.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.ctrLabel10.Location = new System.Drawing.Point(156, 3);
            this.ctrLabel10.Margin = new System.Windows.Forms.Padding(3);
            this.ctrLabel10.Name = "ctrLabel10";
            this.ctrLabel10.Size = new System.Drawing.Size(52, 14);
            this.ctrLabel10.TabIndex = 33;
            this.ctrLabel10.Text = "NOMBRE";
            this.ctrLabel10.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // txtUnidadSaldo
            // 
            this.txtUnidadSaldo.BackColor = System.Drawing.Color.White;
            this.txtUnidadSaldo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtUnidadSaldo.Enabled = false;
            this.txtUnidadSaldo.Location = new System.Drawing.Point(867, 162);
            this.txtUnidadSaldo.Name = "txtUnidadSaldo";
            this.txtUnidadSaldo.ReadOnly = true;
            this.txtUnidadSaldo.Size = new System.Drawing.Size(72, 20);
            this.txtUnidadSaldo.TabIndex = 7;
            this.txtUnidadSaldo.TabStop = false;
            this.txtUnidadSaldo.Tag = "7";
            this.txtUnidadSaldo.Text = "0";
            this.txtUnidadSaldo.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtUnidadSaldo.Texto = "0";
            this.txtUnidadSaldo.TIPOTEXTBOX = modControles.crtTextBox.TipoTB.Numerico;
            this.txtUnidadSaldo.ValidationMode = modControles.crtTextBox.ValidationModes.None;
            this.txtUnidadSaldo.ValidationText = "";
            // 
            // txtenteroSaldo
            // 
            this.txtenteroSaldo.BackColor = System.Drawing.Color.White;
            this.txtenteroSaldo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtenteroSaldo.Enabled = false;
            this.txtenteroSaldo.Location = new System.Drawing.Point(798, 162);
            this.txtenteroSaldo.Name = "txtenteroSaldo";
            this.txtenteroSaldo.ReadOnly = true;
            this.txtenteroSaldo.Size = new System.Drawing.Size(70, 20);
            this.txtenteroSaldo.TabIndex = 6;
            this.txtenteroSaldo.TabStop = false;
            this.txtenteroSaldo.Tag = "6";
            this.txtenteroSaldo.Text = "0";
            this.txtenteroSaldo.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtenteroSaldo.Texto = "0";
            this.txtenteroSaldo.TIPOTEXTBOX = modControles.crtTextBox.TipoTB.Numerico;
            this.txtenteroSaldo.ValidationMode = modControles.crtTextBox.ValidationModes.None;
            this.txtenteroSaldo.ValidationText = "";
            // 
            // ctrPanel12
            // 
            this.ctrPanel12.BackColor = System.Drawing.Color.White;
            this.ctrPanel12.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("ctrPanel12.BackgroundImage")));
            this.ctrPanel12.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.ctrPanel12.Controls.Add(this.ctrLabel16);
            this.ctrPanel12.Location = new System.Drawing.Point(518, 122);
            this.ctrPanel12.Name = "ctrPanel12";
            this.ctrPanel12.Size = new System.Drawing.Size(141, 21);
            this.ctrPanel12.TabIndex = 1075;
            this.ctrPanel12.TIPOIMAGEN = modControles.ctrPanel.TipoImagen.Estirar;
            // 
            // ctrLabel16
            // 
            this.ctrLabel16.ASIGNARCOLOR = modControles.ctrLabel.ColorLabel.EtiquetaDatosObligatorios;
            this.ctrLabel16.AutoSize = true;
            this.ctrLabel16.BackColor = System.Drawing.Color.Transparent;
            this.ctrLabel16.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ctrLabel16.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(73)))), ((int)(((byte)(153)))));
            this.ctrLabel16.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.ctrLabel16.Location = new System.Drawing.Point(42, 3);
            this.ctrLabel16.Margin = new System.Windows.Forms.Padding(3);
            this.ctrLabel16.Name = "ctrLabel16";
            this.ctrLabel16.Size = new System.Drawing.Size(49, 14);
            this.ctrLabel16.TabIndex = 1076;
            this.ctrLabel16.Text = "RECETA";
            this.ctrLabel16.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // btnAceptar
            // 
            this.btnAceptar.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(214)))), ((int)(((byte)(207)))), ((int)(((byte)(201)))));
            this.btnAceptar.FlatAppearance.BorderSize = 0;
            this.btnAceptar.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnAceptar.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnAceptar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAceptar.Font = new System.Drawing.Font("Arial", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAceptar.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(73)))), ((int)(((byte)(153)))));
            this.btnAceptar.Image = ((System.Drawing.Image)(resources.GetObject("btnAceptar.Image")));
            this.btnAceptar.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnAceptar.Location = new System.Drawing.Point(12, 351);
            this.btnAceptar.Name = "btnAceptar";
            this.btnAceptar.Size = new System.Drawing.Size(79, 50);
            this.btnAceptar.TabIndex = 2;
            this.btnAceptar.TabStop = false;
            this.btnAceptar.Tag = "2";
            this.btnAceptar.Text = "GRABAR";
            this.btnAceptar.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnAceptar.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnAceptar.TIPOIMAGEN = modControles.ctrButtonI.TipoImagen.que_atras;
            this.btnAceptar.UseVisualStyleBackColor = true;
            // 
            // ctrButtonI1
            // 
            this.ctrButtonI1.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(214)))), ((int)(((byte)(207)))), ((int)(((byte)(201)))));
            this.ctrButtonI1.FlatAppearance.BorderSize = 0;
            this.ctrButtonI1.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.ctrButtonI1.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.ctrButtonI1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ctrButtonI1.Font = new System.Drawing.Font("Arial", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ctrButtonI1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(73)))), ((int)(((byte)(153)))));
            this.ctrButtonI1.Image = ((System.Drawing.Image)(resources.GetObject("ctrButtonI1.Image")));
            this.ctrButtonI1.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.ctrButtonI1.Location = new System.Drawing.Point(95, 351);
            this.ctrButtonI1.Name = "ctrButtonI1";
            this.ctrButtonI1.Size = new System.Drawing.Size(79, 50);
            this.ctrButtonI1.TabIndex = 3;
            this.ctrButtonI1.TabStop = false;
            this.ctrButtonI1.Tag = "3";
            this.ctrButtonI1.Text = "SALIR";
            this.ctrButtonI1.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.ctrButtonI1.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.ctrButtonI1.TIPOIMAGEN = modControles.ctrButtonI.TipoImagen.fletxa_izq_aspaviva;
            this.ctrButtonI1.UseVisualStyleBackColor = true;
            // 
            // frmSaldosRecetas
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(214)))), ((int)(((byte)(207)))), ((int)(((byte)(201)))));
            this.ClientSize = new System.Drawing.Size(940, 402);
            this.ControlBox = false;
            this.Controls.Add(this.ctrButtonI1);
            this.Controls.Add(this.btnAceptar);
            this.Controls.Add(this.panel13);
            this.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmSaldosRecetas";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Saldos Recetas";
            this.Load += new System.EventHandler(this.frmSaldosRecetas_Load);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmSaldosRecetas_FormClosed);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmSaldosRecetas_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.dgDetalle)).EndInit();
            this.ctrPanel1.ResumeLayout(false);
            this.ctrPanel1.PerformLayout();
            this.panel13.ResumeLayout(false);
            this.panel13.PerformLayout();
            this.ctrPanel11.ResumeLayout(false);
            this.ctrPanel11.PerformLayout();
            this.ctrPanel9.ResumeLayout(false);
            this.ctrPanel9.PerformLayout();
            this.ctrPanel10.ResumeLayout(false);
            this.ctrPanel10.PerformLayout();
            this.ctrPanel8.ResumeLayout(false);
            this.ctrPanel8.PerformLayout();
            this.ctrPanel6.ResumeLayout(false);
            this.ctrPanel6.PerformLayout();
            this.ctrPanel7.ResumeLayout(false);
            this.ctrPanel7.PerformLayout();
            this.ctrPanel5.ResumeLayout(false);
            this.ctrPanel5.PerformLayout();
            this.ctrPanel4.ResumeLayout(false);
            this.ctrPanel4.PerformLayout();
            this.ctrPanel3.ResumeLayout(false);
            this.ctrPanel3.PerformLayout();
            this.ctrPanel2.ResumeLayout(false);
            this.ctrPanel2.PerformLayout();
            this.ctrPanel12.ResumeLayout(false);
            this.ctrPanel12.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        public System.Windows.Forms.DataGridView dgDetalle;
        private System.Windows.Forms.DataGridViewTextBoxColumn codarticulo;
        private System.Windows.Forms.DataGridViewTextBoxColumn codigo;
        private System.Windows.Forms.DataGridViewTextBoxColumn nombre;
        private System.Windows.Forms.DataGridViewTextBoxColumn abreviatura;
        private System.Windows.Forms.DataGridViewTextBoxColumn cantidad;
        private System.Windows.Forms.DataGridViewTextBoxColumn fraccion;
        private System.Windows.Forms.DataGridViewTextBoxColumn ENTEROSFACT;
        private System.Windows.Forms.DataGridViewTextBoxColumn UNIDADFACT;
        private System.Windows.Forms.DataGridViewTextBoxColumn ENTEROSSALDOS;
        private System.Windows.Forms.DataGridViewTextBoxColumn UNIDADSALDOS;
        private System.Windows.Forms.DataGridViewTextBoxColumn valor_pos;
        private System.Windows.Forms.DataGridViewTextBoxColumn idclase;
        private System.Windows.Forms.DataGridViewTextBoxColumn idlinea;
        private System.Windows.Forms.DataGridViewTextBoxColumn idmarca;
        private System.Windows.Forms.DataGridViewTextBoxColumn gves_psicotropico;
        private System.Windows.Forms.DataGridViewTextBoxColumn saldototal;
        private modControles.ctrPanel ctrPanel1;
        private modControles.ctrLabel ctrLabel1;
        private System.Windows.Forms.TextBox txtUMPOS;
        private System.Windows.Forms.TextBox txtNombreArt;
        private modControles.crtTextBox txtUnidadFact;
        private System.Windows.Forms.TextBox txtCodigoBarra;
        private modControles.crtTextBox txtEnteroFact;
        private System.Windows.Forms.Panel panel13;
        private modControles.ctrPanel ctrPanel2;
        private modControles.ctrPanel ctrPanel3;
        private modControles.ctrLabel ctrLabel3;
        private modControles.ctrPanel ctrPanel4;
        private modControles.ctrLabel ctrLabel4;
        private modControles.ctrPanel ctrPanel5;
        private modControles.ctrLabel ctrLabel6;
        private modControles.ctrPanel ctrPanel7;
        private modControles.ctrLabel ctrLabel7;
        private modControles.ctrPanel ctrPanel6;
        private modControles.ctrLabel ctrLabel2;
        private modControles.ctrPanel ctrPanel8;
        private modControles.ctrLabel ctrLabel5;
        private modControles.ctrPanel ctrPanel10;
        private modControles.ctrLabel ctrLabel8;
        private modControles.ctrPanel ctrPanel9;
        private modControles.ctrLabel ctrLabel9;
        private modControles.ctrPanel ctrPanel11;
        private modControles.ctrPanel ctrPanel12;
        private modControles.ctrLabel ctrLabel15;
        private modControles.ctrLabel ctrLabel14;
        private modControles.ctrLabel ctrLabel13;
        private modControles.ctrLabel ctrLabel12;
        private modControles.ctrLabel ctrLabel11;
        private modControles.ctrLabel ctrLabel10;
        private modControles.ctrLabel ctrLabel16;
        private modControles.ctrLabel ctrLabel17;
        private modControles.ctrLabel ctrLabel18;
        private modControles.ctrButtonI btnAceptar;
        private modControles.ctrButtonI ctrButtonI1;

        private modControles.crtTextBox txtUnidadReceta;
        private modControles.crtTextBox txtEnteroReceta;
        private modControles.crtTextBox txtUnidadSaldo;
        private modControles.crtTextBox txtenteroSaldo;
        private modControles.crtTextBox txtNumReceta;
        private modControles.crtTextBox txtEspecialidad;
        private modControles.crtTextBox txtCod;
        private modControles.crtTextBox txtNombres;
        private modControles.crtTextBox txtInh;
        private modControles.crtTextBox txtFechaReceta;
    }
}
