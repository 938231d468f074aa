namespace NotasCreditos
{
    partial class MovimientosKardex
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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MovimientosKardex));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle9 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle10 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle11 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle12 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle13 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle14 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle15 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle16 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle17 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle18 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle19 = new System.Windows.Forms.DataGridViewCellStyle();
            this.dgKardex = new System.Windows.Forms.DataGridView();
            this.btnExportar = new System.Windows.Forms.Button();
            this.btnVisualizar = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.lblArt = new System.Windows.Forms.Label();
            this.btnBuscarArt = new System.Windows.Forms.Button();
            this.lblArticulo = new System.Windows.Forms.TextBox();
            this.lblFechaI = new System.Windows.Forms.Label();
            this.lblFechaF = new System.Windows.Forms.Label();
            this.lblFecha = new System.Windows.Forms.Label();
            this.txtFechaActual = new System.Windows.Forms.TextBox();
            this.lblMovimiento = new System.Windows.Forms.Label();
            this.dttFechaI = new System.Windows.Forms.DateTimePicker();
            this.lblOficina = new System.Windows.Forms.Label();
            this.dttFechaF = new System.Windows.Forms.DateTimePicker();
            this.lblIdBodega = new System.Windows.Forms.Label();
            this.cbBodega = new System.Windows.Forms.ComboBox();
            this.cbOficinas = new System.Windows.Forms.ComboBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.chtot = new System.Windows.Forms.CheckBox();
            this.Codigo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DescripArt = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Fecha_Ingreso = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.oficina = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Estado = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Movimiento = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.MovKardex = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Causa = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Entero = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Fraccion = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Costo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Costo_Inventario = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.TotalEntero = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.TotalFraccion = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Bodega = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Documento = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Cantidad = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Cantidad_Total = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Costo_Total = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Costo_Unitario = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.usuario = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.idKardex = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.valorpos = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.valorunit = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.totaltotal = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cantidadtotalfra = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.comp = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.suc = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.oficin = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tipodoc = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tipocausa = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.lblEntero = new System.Windows.Forms.Label();
            this.lblFraccion = new System.Windows.Forms.Label();
            this.cbMovimientos = new PuntoVenta.Controles.ctrComboBox();
            ((System.ComponentModel.ISupportInitialize)(this.dgKardex)).BeginInit();
            this.groupBox4.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // dgKardex
            // 
            this.dgKardex.AllowUserToAddRows = false;
            this.dgKardex.AllowUserToDeleteRows = false;
            this.dgKardex.AllowUserToOrderColumns = true;
            this.dgKardex.AllowUserToResizeRows = false;
            this.dgKardex.BackgroundColor = System.Drawing.Color.White;
            this.dgKardex.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgKardex.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dgKardex.ColumnHeadersHeight = 20;
            this.dgKardex.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgKardex.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Codigo,
            this.DescripArt,
            this.Fecha_Ingreso,
            this.oficina,
            this.Estado,
            this.Movimiento,
            this.MovKardex,
            this.Causa,
            this.Entero,
            this.Fraccion,
            this.Costo,
            this.Costo_Inventario,
            this.TotalEntero,
            this.TotalFraccion,
            this.Bodega,
            this.Documento,
            this.Cantidad,
            this.Cantidad_Total,
            this.Costo_Total,
            this.Costo_Unitario,
            this.usuario,
            this.idKardex,
            this.valorpos,
            this.valorunit,
            this.totaltotal,
            this.cantidadtotalfra,
            this.comp,
            this.suc,
            this.oficin,
            this.tipodoc,
            this.tipocausa});
            this.dgKardex.Cursor = System.Windows.Forms.Cursors.Arrow;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgKardex.DefaultCellStyle = dataGridViewCellStyle2;
            this.dgKardex.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.dgKardex.Enabled = false;
            this.dgKardex.EnableHeadersVisualStyles = false;
            this.dgKardex.Location = new System.Drawing.Point(12, 177);
            this.dgKardex.MultiSelect = false;
            this.dgKardex.Name = "dgKardex";
            this.dgKardex.ReadOnly = true;
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle5.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle5.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle5.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle5.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle5.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgKardex.RowHeadersDefaultCellStyle = dataGridViewCellStyle5;
            this.dgKardex.RowHeadersVisible = false;
            this.dgKardex.RowHeadersWidth = 40;
            this.dgKardex.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dgKardex.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dgKardex.Size = new System.Drawing.Size(788, 381);
            this.dgKardex.TabIndex = 12;
            this.dgKardex.TabStop = false;
            this.dgKardex.VirtualMode = true;
            this.dgKardex.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgKardex_CellContentDoubleClick);
            // 
            // btnExportar
            // 
            this.btnExportar.BackgroundImage = global::NotasCreditos.Properties.Resources.export;
            this.btnExportar.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnExportar.Enabled = false;
            this.btnExportar.Location = new System.Drawing.Point(588, 564);
            this.btnExportar.Name = "btnExportar";
            this.btnExportar.Size = new System.Drawing.Size(59, 50);
            this.btnExportar.TabIndex = 24;
            this.btnExportar.Text = "Exportar";
            this.btnExportar.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnExportar.UseVisualStyleBackColor = true;
            this.btnExportar.Click += new System.EventHandler(this.btnExportar_Click);
            // 
            // btnVisualizar
            // 
            this.btnVisualizar.BackgroundImage = global::NotasCreditos.Properties.Resources.ver;
            this.btnVisualizar.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btnVisualizar.ForeColor = System.Drawing.Color.Black;
            this.btnVisualizar.Location = new System.Drawing.Point(653, 564);
            this.btnVisualizar.Name = "btnVisualizar";
            this.btnVisualizar.Size = new System.Drawing.Size(69, 50);
            this.btnVisualizar.TabIndex = 23;
            this.btnVisualizar.Text = "Visualizar";
            this.btnVisualizar.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnVisualizar.UseVisualStyleBackColor = true;
            this.btnVisualizar.Click += new System.EventHandler(this.btnVisualizar_Click);
            // 
            // button1
            // 
            this.button1.BackgroundImage = global::NotasCreditos.Properties.Resources.borrar;
            this.button1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.button1.ForeColor = System.Drawing.Color.Black;
            this.button1.Location = new System.Drawing.Point(728, 564);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(69, 50);
            this.button1.TabIndex = 33;
            this.button1.Text = "Salir";
            this.button1.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.lblArt);
            this.groupBox4.Controls.Add(this.btnBuscarArt);
            this.groupBox4.Controls.Add(this.lblArticulo);
            this.groupBox4.Location = new System.Drawing.Point(355, 12);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(428, 67);
            this.groupBox4.TabIndex = 48;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Búsqueda Artículo";
            // 
            // lblArt
            // 
            this.lblArt.AutoSize = true;
            this.lblArt.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblArt.Location = new System.Drawing.Point(20, 29);
            this.lblArt.Name = "lblArt";
            this.lblArt.Size = new System.Drawing.Size(81, 14);
            this.lblArt.TabIndex = 25;
            this.lblArt.Text = "DESCRIPCIÓN:";
            // 
            // btnBuscarArt
            // 
            this.btnBuscarArt.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnBuscarArt.BackgroundImage")));
            this.btnBuscarArt.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnBuscarArt.FlatAppearance.BorderSize = 0;
            this.btnBuscarArt.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnBuscarArt.Location = new System.Drawing.Point(374, 16);
            this.btnBuscarArt.Name = "btnBuscarArt";
            this.btnBuscarArt.Size = new System.Drawing.Size(41, 43);
            this.btnBuscarArt.TabIndex = 27;
            this.btnBuscarArt.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnBuscarArt.UseVisualStyleBackColor = true;
            this.btnBuscarArt.Click += new System.EventHandler(this.btnBuscarArt_Click);
            // 
            // lblArticulo
            // 
            this.lblArticulo.BackColor = System.Drawing.Color.White;
            this.lblArticulo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblArticulo.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblArticulo.Location = new System.Drawing.Point(103, 26);
            this.lblArticulo.Name = "lblArticulo";
            this.lblArticulo.ReadOnly = true;
            this.lblArticulo.Size = new System.Drawing.Size(255, 20);
            this.lblArticulo.TabIndex = 28;
            // 
            // lblFechaI
            // 
            this.lblFechaI.AutoSize = true;
            this.lblFechaI.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblFechaI.Location = new System.Drawing.Point(10, 60);
            this.lblFechaI.Name = "lblFechaI";
            this.lblFechaI.Size = new System.Drawing.Size(80, 14);
            this.lblFechaI.TabIndex = 41;
            this.lblFechaI.Text = "FECHA INICIO:";
            // 
            // lblFechaF
            // 
            this.lblFechaF.AutoSize = true;
            this.lblFechaF.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblFechaF.Location = new System.Drawing.Point(26, 85);
            this.lblFechaF.Name = "lblFechaF";
            this.lblFechaF.Size = new System.Drawing.Size(64, 14);
            this.lblFechaF.TabIndex = 42;
            this.lblFechaF.Text = "FECHA FIN:";
            // 
            // lblFecha
            // 
            this.lblFecha.AutoSize = true;
            this.lblFecha.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblFecha.Location = new System.Drawing.Point(636, 9);
            this.lblFecha.Name = "lblFecha";
            this.lblFecha.Size = new System.Drawing.Size(83, 15);
            this.lblFecha.TabIndex = 36;
            this.lblFecha.Text = "Fecha Actual:";
            // 
            // txtFechaActual
            // 
            this.txtFechaActual.BackColor = System.Drawing.SystemColors.Control;
            this.txtFechaActual.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtFechaActual.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtFechaActual.Location = new System.Drawing.Point(721, 9);
            this.txtFechaActual.Name = "txtFechaActual";
            this.txtFechaActual.ReadOnly = true;
            this.txtFechaActual.Size = new System.Drawing.Size(76, 14);
            this.txtFechaActual.TabIndex = 37;
            this.txtFechaActual.Text = "1900/01/01";
            // 
            // lblMovimiento
            // 
            this.lblMovimiento.AutoSize = true;
            this.lblMovimiento.Font = new System.Drawing.Font("Calibri", 8.25F, System.Drawing.FontStyle.Bold);
            this.lblMovimiento.Location = new System.Drawing.Point(19, 154);
            this.lblMovimiento.Name = "lblMovimiento";
            this.lblMovimiento.Size = new System.Drawing.Size(74, 13);
            this.lblMovimiento.TabIndex = 40;
            this.lblMovimiento.Text = "MOVIMIENTO:";
            // 
            // dttFechaI
            // 
            this.dttFechaI.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dttFechaI.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dttFechaI.Location = new System.Drawing.Point(93, 59);
            this.dttFechaI.Name = "dttFechaI";
            this.dttFechaI.Size = new System.Drawing.Size(83, 20);
            this.dttFechaI.TabIndex = 43;
            this.dttFechaI.Value = new System.DateTime(2009, 6, 1, 0, 0, 0, 0);
            // 
            // lblOficina
            // 
            this.lblOficina.AutoSize = true;
            this.lblOficina.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblOficina.Location = new System.Drawing.Point(37, 11);
            this.lblOficina.Name = "lblOficina";
            this.lblOficina.Size = new System.Drawing.Size(53, 14);
            this.lblOficina.TabIndex = 47;
            this.lblOficina.Text = "OFICINA:";
            // 
            // dttFechaF
            // 
            this.dttFechaF.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dttFechaF.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dttFechaF.Location = new System.Drawing.Point(93, 83);
            this.dttFechaF.Name = "dttFechaF";
            this.dttFechaF.Size = new System.Drawing.Size(83, 20);
            this.dttFechaF.TabIndex = 44;
            this.dttFechaF.Value = new System.DateTime(2009, 6, 1, 0, 0, 0, 0);
            // 
            // lblIdBodega
            // 
            this.lblIdBodega.AutoSize = true;
            this.lblIdBodega.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblIdBodega.Location = new System.Drawing.Point(37, 37);
            this.lblIdBodega.Name = "lblIdBodega";
            this.lblIdBodega.Size = new System.Drawing.Size(54, 14);
            this.lblIdBodega.TabIndex = 38;
            this.lblIdBodega.Text = "BODEGA:";
            // 
            // cbBodega
            // 
            this.cbBodega.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.cbBodega.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.cbBodega.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbBodega.FormattingEnabled = true;
            this.cbBodega.Location = new System.Drawing.Point(93, 34);
            this.cbBodega.Name = "cbBodega";
            this.cbBodega.Size = new System.Drawing.Size(239, 22);
            this.cbBodega.TabIndex = 46;
            // 
            // cbOficinas
            // 
            this.cbOficinas.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.cbOficinas.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.cbOficinas.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbOficinas.FormattingEnabled = true;
            this.cbOficinas.Location = new System.Drawing.Point(93, 9);
            this.cbOficinas.Name = "cbOficinas";
            this.cbOficinas.Size = new System.Drawing.Size(239, 22);
            this.cbOficinas.TabIndex = 39;
            this.cbOficinas.SelectedValueChanged += new System.EventHandler(this.cbOficinas_SelectedValueChanged);
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.Thistle;
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.chtot);
            this.panel1.Controls.Add(this.cbOficinas);
            this.panel1.Controls.Add(this.cbBodega);
            this.panel1.Controls.Add(this.groupBox4);
            this.panel1.Controls.Add(this.lblIdBodega);
            this.panel1.Controls.Add(this.lblFechaI);
            this.panel1.Controls.Add(this.dttFechaF);
            this.panel1.Controls.Add(this.lblFechaF);
            this.panel1.Controls.Add(this.lblOficina);
            this.panel1.Controls.Add(this.dttFechaI);
            this.panel1.Location = new System.Drawing.Point(12, 29);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(788, 115);
            this.panel1.TabIndex = 70;
            // 
            // chtot
            // 
            this.chtot.AutoSize = true;
            this.chtot.Location = new System.Drawing.Point(215, 62);
            this.chtot.Name = "chtot";
            this.chtot.Size = new System.Drawing.Size(113, 17);
            this.chtot.TabIndex = 49;
            this.chtot.Text = "Todas las Oficinas";
            this.chtot.UseVisualStyleBackColor = true;
            // 
            // Codigo
            // 
            this.Codigo.DataPropertyName = "codigo_producto";
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.TopRight;
            this.Codigo.DefaultCellStyle = dataGridViewCellStyle6;
            this.Codigo.HeaderText = "Codigo Art.";
            this.Codigo.Name = "Codigo";
            this.Codigo.ReadOnly = true;
            this.Codigo.Visible = false;
            this.Codigo.Width = 80;
            // 
            // DescripArt
            // 
            this.DescripArt.DataPropertyName = "descripart";
            this.DescripArt.HeaderText = "Descripción Artículo";
            this.DescripArt.Name = "DescripArt";
            this.DescripArt.ReadOnly = true;
            this.DescripArt.Visible = false;
            this.DescripArt.Width = 230;
            // 
            // Fecha_Ingreso
            // 
            this.Fecha_Ingreso.DataPropertyName = "fecha_mov";
            dataGridViewCellStyle7.Format = "G";
            dataGridViewCellStyle7.NullValue = null;
            this.Fecha_Ingreso.DefaultCellStyle = dataGridViewCellStyle7;
            this.Fecha_Ingreso.HeaderText = "Fecha Ingreso";
            this.Fecha_Ingreso.Name = "Fecha_Ingreso";
            this.Fecha_Ingreso.ReadOnly = true;
            // 
            // oficina
            // 
            this.oficina.DataPropertyName = "idbodega";
            this.oficina.HeaderText = "oficina";
            this.oficina.Name = "oficina";
            this.oficina.ReadOnly = true;
            this.oficina.Visible = false;
            // 
            // Estado
            // 
            this.Estado.DataPropertyName = "estado";
            this.Estado.HeaderText = "Estado";
            this.Estado.Name = "Estado";
            this.Estado.ReadOnly = true;
            this.Estado.Width = 60;
            // 
            // Movimiento
            // 
            this.Movimiento.DataPropertyName = "descripmov";
            this.Movimiento.HeaderText = "Movimiento";
            this.Movimiento.Name = "Movimiento";
            this.Movimiento.ReadOnly = true;
            this.Movimiento.Width = 200;
            // 
            // MovKardex
            // 
            this.MovKardex.DataPropertyName = "Serie_Factura";
            this.MovKardex.HeaderText = "Mov. Kárdex";
            this.MovKardex.Name = "MovKardex";
            this.MovKardex.ReadOnly = true;
            this.MovKardex.Visible = false;
            // 
            // Causa
            // 
            this.Causa.DataPropertyName = "descripcau";
            this.Causa.HeaderText = "Causa";
            this.Causa.Name = "Causa";
            this.Causa.ReadOnly = true;
            this.Causa.Width = 200;
            // 
            // Entero
            // 
            this.Entero.DataPropertyName = "entero_adquirido";
            dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.Entero.DefaultCellStyle = dataGridViewCellStyle8;
            this.Entero.HeaderText = "Entero";
            this.Entero.Name = "Entero";
            this.Entero.ReadOnly = true;
            this.Entero.Width = 50;
            // 
            // Fraccion
            // 
            this.Fraccion.DataPropertyName = "fraccion_adquirido";
            dataGridViewCellStyle9.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.Fraccion.DefaultCellStyle = dataGridViewCellStyle9;
            this.Fraccion.HeaderText = "Unidad";
            this.Fraccion.Name = "Fraccion";
            this.Fraccion.ReadOnly = true;
            this.Fraccion.Width = 50;
            // 
            // Costo
            // 
            this.Costo.DataPropertyName = "precio";
            dataGridViewCellStyle10.Alignment = System.Windows.Forms.DataGridViewContentAlignment.TopRight;
            this.Costo.DefaultCellStyle = dataGridViewCellStyle10;
            this.Costo.HeaderText = "Costo";
            this.Costo.Name = "Costo";
            this.Costo.ReadOnly = true;
            this.Costo.Visible = false;
            this.Costo.Width = 70;
            // 
            // Costo_Inventario
            // 
            this.Costo_Inventario.DataPropertyName = "costo_inv";
            dataGridViewCellStyle11.Alignment = System.Windows.Forms.DataGridViewContentAlignment.TopRight;
            this.Costo_Inventario.DefaultCellStyle = dataGridViewCellStyle11;
            this.Costo_Inventario.HeaderText = "Costo Inventario";
            this.Costo_Inventario.Name = "Costo_Inventario";
            this.Costo_Inventario.ReadOnly = true;
            this.Costo_Inventario.Visible = false;
            this.Costo_Inventario.Width = 120;
            // 
            // TotalEntero
            // 
            this.TotalEntero.DataPropertyName = "entero";
            dataGridViewCellStyle12.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle12.NullValue = null;
            this.TotalEntero.DefaultCellStyle = dataGridViewCellStyle12;
            this.TotalEntero.HeaderText = "Saldo Entero";
            this.TotalEntero.Name = "TotalEntero";
            this.TotalEntero.ReadOnly = true;
            this.TotalEntero.Width = 80;
            // 
            // TotalFraccion
            // 
            this.TotalFraccion.DataPropertyName = "fraccion";
            dataGridViewCellStyle13.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle13.NullValue = null;
            this.TotalFraccion.DefaultCellStyle = dataGridViewCellStyle13;
            this.TotalFraccion.HeaderText = "Saldo Unidad";
            this.TotalFraccion.Name = "TotalFraccion";
            this.TotalFraccion.ReadOnly = true;
            this.TotalFraccion.Width = 85;
            // 
            // Bodega
            // 
            this.Bodega.DataPropertyName = "idBodega";
            dataGridViewCellStyle14.Alignment = System.Windows.Forms.DataGridViewContentAlignment.TopCenter;
            this.Bodega.DefaultCellStyle = dataGridViewCellStyle14;
            this.Bodega.HeaderText = "Bodega";
            this.Bodega.Name = "Bodega";
            this.Bodega.ReadOnly = true;
            this.Bodega.Visible = false;
            this.Bodega.Width = 50;
            // 
            // Documento
            // 
            this.Documento.DataPropertyName = "No_Documento";
            this.Documento.HeaderText = "Documento";
            this.Documento.Name = "Documento";
            this.Documento.ReadOnly = true;
            this.Documento.Visible = false;
            this.Documento.Width = 150;
            // 
            // Cantidad
            // 
            this.Cantidad.DataPropertyName = "cantidad";
            dataGridViewCellStyle15.Alignment = System.Windows.Forms.DataGridViewContentAlignment.TopRight;
            this.Cantidad.DefaultCellStyle = dataGridViewCellStyle15;
            this.Cantidad.HeaderText = "Cantidad";
            this.Cantidad.Name = "Cantidad";
            this.Cantidad.ReadOnly = true;
            this.Cantidad.Visible = false;
            this.Cantidad.Width = 70;
            // 
            // Cantidad_Total
            // 
            this.Cantidad_Total.DataPropertyName = "cantidad_total";
            dataGridViewCellStyle16.Alignment = System.Windows.Forms.DataGridViewContentAlignment.TopRight;
            this.Cantidad_Total.DefaultCellStyle = dataGridViewCellStyle16;
            this.Cantidad_Total.HeaderText = "Cantidad Total";
            this.Cantidad_Total.Name = "Cantidad_Total";
            this.Cantidad_Total.ReadOnly = true;
            this.Cantidad_Total.Visible = false;
            // 
            // Costo_Total
            // 
            this.Costo_Total.DataPropertyName = "costo_total";
            dataGridViewCellStyle17.Alignment = System.Windows.Forms.DataGridViewContentAlignment.TopRight;
            this.Costo_Total.DefaultCellStyle = dataGridViewCellStyle17;
            this.Costo_Total.HeaderText = "Costo Inv. Total";
            this.Costo_Total.Name = "Costo_Total";
            this.Costo_Total.ReadOnly = true;
            this.Costo_Total.Visible = false;
            // 
            // Costo_Unitario
            // 
            this.Costo_Unitario.DataPropertyName = "costo_unitario";
            dataGridViewCellStyle18.Alignment = System.Windows.Forms.DataGridViewContentAlignment.TopRight;
            this.Costo_Unitario.DefaultCellStyle = dataGridViewCellStyle18;
            this.Costo_Unitario.HeaderText = "Costo Unitario";
            this.Costo_Unitario.Name = "Costo_Unitario";
            this.Costo_Unitario.ReadOnly = true;
            this.Costo_Unitario.Visible = false;
            // 
            // usuario
            // 
            this.usuario.DataPropertyName = "userid";
            this.usuario.HeaderText = "usuario";
            this.usuario.Name = "usuario";
            this.usuario.ReadOnly = true;
            // 
            // idKardex
            // 
            this.idKardex.DataPropertyName = "num_mov";
            dataGridViewCellStyle19.Alignment = System.Windows.Forms.DataGridViewContentAlignment.TopRight;
            this.idKardex.DefaultCellStyle = dataGridViewCellStyle19;
            this.idKardex.HeaderText = "Nro. Kardex";
            this.idKardex.Name = "idKardex";
            this.idKardex.ReadOnly = true;
            this.idKardex.Visible = false;
            this.idKardex.Width = 80;
            // 
            // valorpos
            // 
            this.valorpos.DataPropertyName = "valor_pos";
            this.valorpos.HeaderText = "valorpos";
            this.valorpos.Name = "valorpos";
            this.valorpos.ReadOnly = true;
            this.valorpos.Visible = false;
            // 
            // valorunit
            // 
            this.valorunit.DataPropertyName = "costo_unitario";
            this.valorunit.HeaderText = "valorunit";
            this.valorunit.Name = "valorunit";
            this.valorunit.ReadOnly = true;
            this.valorunit.Visible = false;
            // 
            // totaltotal
            // 
            this.totaltotal.DataPropertyName = "cantidad_total_total_ent";
            this.totaltotal.HeaderText = "Cant. Total Ent.";
            this.totaltotal.Name = "totaltotal";
            this.totaltotal.ReadOnly = true;
            this.totaltotal.Visible = false;
            // 
            // cantidadtotalfra
            // 
            this.cantidadtotalfra.DataPropertyName = "cantidad_total_total_fra";
            this.cantidadtotalfra.HeaderText = "Cant. Total Fra.";
            this.cantidadtotalfra.Name = "cantidadtotalfra";
            this.cantidadtotalfra.ReadOnly = true;
            this.cantidadtotalfra.Visible = false;
            // 
            // comp
            // 
            this.comp.DataPropertyName = "compania";
            this.comp.HeaderText = "Compania";
            this.comp.Name = "comp";
            this.comp.ReadOnly = true;
            this.comp.Visible = false;
            // 
            // suc
            // 
            this.suc.DataPropertyName = "sucursal";
            this.suc.HeaderText = "sucursal";
            this.suc.Name = "suc";
            this.suc.ReadOnly = true;
            this.suc.Visible = false;
            // 
            // oficin
            // 
            this.oficin.DataPropertyName = "oficina";
            this.oficin.HeaderText = "oficina";
            this.oficin.Name = "oficin";
            this.oficin.ReadOnly = true;
            this.oficin.Visible = false;
            // 
            // tipodoc
            // 
            this.tipodoc.DataPropertyName = "tipo_mov";
            this.tipodoc.HeaderText = "tipodoc";
            this.tipodoc.Name = "tipodoc";
            this.tipodoc.ReadOnly = true;
            this.tipodoc.Visible = false;
            // 
            // tipocausa
            // 
            this.tipocausa.DataPropertyName = "tipo_causa";
            this.tipocausa.HeaderText = "causa";
            this.tipocausa.Name = "tipocausa";
            this.tipocausa.ReadOnly = true;
            this.tipocausa.Visible = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(121, 579);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(71, 24);
            this.label1.TabIndex = 71;
            this.label1.Text = "Entero:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(318, 579);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(89, 24);
            this.label2.TabIndex = 71;
            this.label2.Text = "Fracción:";
            // 
            // lblEntero
            // 
            this.lblEntero.AutoSize = true;
            this.lblEntero.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblEntero.ForeColor = System.Drawing.Color.Red;
            this.lblEntero.Location = new System.Drawing.Point(198, 579);
            this.lblEntero.Name = "lblEntero";
            this.lblEntero.Size = new System.Drawing.Size(20, 24);
            this.lblEntero.TabIndex = 71;
            this.lblEntero.Text = "0";
            // 
            // lblFraccion
            // 
            this.lblFraccion.AutoSize = true;
            this.lblFraccion.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblFraccion.ForeColor = System.Drawing.Color.Red;
            this.lblFraccion.Location = new System.Drawing.Point(413, 579);
            this.lblFraccion.Name = "lblFraccion";
            this.lblFraccion.Size = new System.Drawing.Size(20, 24);
            this.lblFraccion.TabIndex = 71;
            this.lblFraccion.Text = "0";
            // 
            // cbMovimientos
            // 
            this.cbMovimientos.BackColor = System.Drawing.Color.Transparent;
            this.cbMovimientos.CodigoNombre = null;
            this.cbMovimientos.Location = new System.Drawing.Point(106, 150);
            this.cbMovimientos.Name = "cbMovimientos";
            this.cbMovimientos.Size = new System.Drawing.Size(239, 21);
            this.cbMovimientos.TabIndex = 45;
            this.cbMovimientos.Texto = "[ TODOS ]";
            // 
            // MovimientosKardex
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.ClientSize = new System.Drawing.Size(809, 621);
            this.ControlBox = false;
            this.Controls.Add(this.label2);
            this.Controls.Add(this.lblFraccion);
            this.Controls.Add(this.lblEntero);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.cbMovimientos);
            this.Controls.Add(this.lblFecha);
            this.Controls.Add(this.lblMovimiento);
            this.Controls.Add(this.txtFechaActual);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.btnExportar);
            this.Controls.Add(this.btnVisualizar);
            this.Controls.Add(this.dgKardex);
            this.Name = "MovimientosKardex";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Movimientos Kardex";
            this.Load += new System.EventHandler(this.MovimientosKardex_Load);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.MovimientosKardex_FormClosed);
            ((System.ComponentModel.ISupportInitialize)(this.dgKardex)).EndInit();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        public System.Windows.Forms.DataGridView dgKardex;
        public System.Windows.Forms.Button btnVisualizar;
        private System.Windows.Forms.Button btnExportar;
        public System.Windows.Forms.Button button1;
        public PuntoVenta.Controles.ctrComboBox cbMovimientos;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.Label lblArt;
        public System.Windows.Forms.Button btnBuscarArt;
        private System.Windows.Forms.TextBox lblArticulo;
        private System.Windows.Forms.Label lblFechaI;
        private System.Windows.Forms.Label lblFechaF;
        private System.Windows.Forms.Label lblFecha;
        private System.Windows.Forms.TextBox txtFechaActual;
        private System.Windows.Forms.Label lblMovimiento;
        public System.Windows.Forms.DateTimePicker dttFechaI;
        private System.Windows.Forms.Label lblOficina;
        public System.Windows.Forms.DateTimePicker dttFechaF;
        private System.Windows.Forms.Label lblIdBodega;
        private System.Windows.Forms.ComboBox cbBodega;
        private System.Windows.Forms.ComboBox cbOficinas;
        private System.Windows.Forms.DataGridViewTextBoxColumn Codigo;
        private System.Windows.Forms.DataGridViewTextBoxColumn DescripArt;
        private System.Windows.Forms.DataGridViewTextBoxColumn Fecha_Ingreso;
        private System.Windows.Forms.DataGridViewTextBoxColumn oficina;
        private System.Windows.Forms.DataGridViewTextBoxColumn Estado;
        private System.Windows.Forms.DataGridViewTextBoxColumn Movimiento;
        private System.Windows.Forms.DataGridViewTextBoxColumn MovKardex;
        private System.Windows.Forms.DataGridViewTextBoxColumn Causa;
        private System.Windows.Forms.DataGridViewTextBoxColumn Entero;
        private System.Windows.Forms.DataGridViewTextBoxColumn Fraccion;
        private System.Windows.Forms.DataGridViewTextBoxColumn Costo;
        private System.Windows.Forms.DataGridViewTextBoxColumn Costo_Inventario;
        private System.Windows.Forms.DataGridViewTextBoxColumn TotalEntero;
        private System.Windows.Forms.DataGridViewTextBoxColumn TotalFraccion;
        private System.Windows.Forms.DataGridViewTextBoxColumn Bodega;
        private System.Windows.Forms.DataGridViewTextBoxColumn Documento;
        private System.Windows.Forms.DataGridViewTextBoxColumn Cantidad;
        private System.Windows.Forms.DataGridViewTextBoxColumn Cantidad_Total;
        private System.Windows.Forms.DataGridViewTextBoxColumn Costo_Total;
        private System.Windows.Forms.DataGridViewTextBoxColumn Costo_Unitario;
        private System.Windows.Forms.DataGridViewTextBoxColumn usuario;
        private System.Windows.Forms.DataGridViewTextBoxColumn idKardex;
        private System.Windows.Forms.DataGridViewTextBoxColumn valorpos;
        private System.Windows.Forms.DataGridViewTextBoxColumn valorunit;
        private System.Windows.Forms.DataGridViewTextBoxColumn totaltotal;
        private System.Windows.Forms.DataGridViewTextBoxColumn cantidadtotalfra;
        private System.Windows.Forms.DataGridViewTextBoxColumn comp;
        private System.Windows.Forms.DataGridViewTextBoxColumn suc;
        private System.Windows.Forms.DataGridViewTextBoxColumn oficin;
        private System.Windows.Forms.DataGridViewTextBoxColumn tipodoc;
        private System.Windows.Forms.DataGridViewTextBoxColumn tipocausa;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.CheckBox chtot;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label lblEntero;
        private System.Windows.Forms.Label lblFraccion;
    }
}
