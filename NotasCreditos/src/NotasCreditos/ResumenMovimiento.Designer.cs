namespace NotasCreditos
{
    partial class ResumenMovimiento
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ResumenMovimiento));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle15 = new System.Windows.Forms.DataGridViewCellStyle();
            this.panel1 = new System.Windows.Forms.Panel();
            this.label2 = new System.Windows.Forms.Label();
            this.cbMovimientos = new PuntoVenta.Controles.ctrComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.lblMovimiento = new System.Windows.Forms.Label();
            this.chtot = new System.Windows.Forms.CheckBox();
            this.cbOficinas = new System.Windows.Forms.ComboBox();
            this.cbBodega = new System.Windows.Forms.ComboBox();
            this.lblIdBodega = new System.Windows.Forms.Label();
            this.lblFechaI = new System.Windows.Forms.Label();
            this.dttFechaF = new System.Windows.Forms.DateTimePicker();
            this.lblFechaF = new System.Windows.Forms.Label();
            this.lblOficina = new System.Windows.Forms.Label();
            this.dttFechaI = new System.Windows.Forms.DateTimePicker();
            this.cbProveedor = new System.Windows.Forms.ComboBox();
            this.txtNumDoc = new System.Windows.Forms.TextBox();
            this.lblFecha = new System.Windows.Forms.Label();
            this.txtFechaActual = new System.Windows.Forms.TextBox();
            this.dgKardex = new System.Windows.Forms.DataGridView();
            this.button1 = new System.Windows.Forms.Button();
            this.btnExportar = new System.Windows.Forms.Button();
            this.btnVisualizar = new System.Windows.Forms.Button();
            this.tipomov = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tipocausa = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.idbodega = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.proveedor = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Serie = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.num_doc = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.fecha_mov = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.observaciones = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.estadomov = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.estadorc = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.monto = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.usuario = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.comp = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.suc = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.oficina = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tipo_mov = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tipo_causa = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgKardex)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.Thistle;
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.cbMovimientos);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.lblMovimiento);
            this.panel1.Controls.Add(this.chtot);
            this.panel1.Controls.Add(this.cbOficinas);
            this.panel1.Controls.Add(this.cbBodega);
            this.panel1.Controls.Add(this.lblIdBodega);
            this.panel1.Controls.Add(this.lblFechaI);
            this.panel1.Controls.Add(this.dttFechaF);
            this.panel1.Controls.Add(this.lblFechaF);
            this.panel1.Controls.Add(this.lblOficina);
            this.panel1.Controls.Add(this.dttFechaI);
            this.panel1.Controls.Add(this.cbProveedor);
            this.panel1.Controls.Add(this.txtNumDoc);
            this.panel1.Location = new System.Drawing.Point(10, 28);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(788, 115);
            this.panel1.TabIndex = 79;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(360, 60);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(106, 14);
            this.label2.TabIndex = 79;
            this.label2.Text = "NRO. DOCUMENTO:";
            // 
            // cbMovimientos
            // 
            this.cbMovimientos.BackColor = System.Drawing.Color.Transparent;
            this.cbMovimientos.CodigoNombre = null;
            this.cbMovimientos.Font = new System.Drawing.Font("Arial", 8.25F);
            this.cbMovimientos.Location = new System.Drawing.Point(473, 6);
            this.cbMovimientos.Name = "cbMovimientos";
            this.cbMovimientos.Size = new System.Drawing.Size(266, 21);
            this.cbMovimientos.TabIndex = 78;
            this.cbMovimientos.Texto = "[ TODOS ]";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(392, 37);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(74, 14);
            this.label1.TabIndex = 51;
            this.label1.Text = "PROVEEDOR:";
            // 
            // lblMovimiento
            // 
            this.lblMovimiento.AutoSize = true;
            this.lblMovimiento.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold);
            this.lblMovimiento.Location = new System.Drawing.Point(386, 11);
            this.lblMovimiento.Name = "lblMovimiento";
            this.lblMovimiento.Size = new System.Drawing.Size(80, 14);
            this.lblMovimiento.TabIndex = 77;
            this.lblMovimiento.Text = "MOVIMIENTO:";
            // 
            // chtot
            // 
            this.chtot.AutoSize = true;
            this.chtot.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold);
            this.chtot.Location = new System.Drawing.Point(215, 62);
            this.chtot.Name = "chtot";
            this.chtot.Size = new System.Drawing.Size(126, 18);
            this.chtot.TabIndex = 49;
            this.chtot.Text = "Todas las Oficinas";
            this.chtot.UseVisualStyleBackColor = true;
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
            this.cbOficinas.SelectedIndexChanged += new System.EventHandler(this.cbOficinas_SelectedValueChanged);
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
            // cbProveedor
            // 
            this.cbProveedor.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.cbProveedor.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.cbProveedor.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbProveedor.FormattingEnabled = true;
            this.cbProveedor.Location = new System.Drawing.Point(473, 31);
            this.cbProveedor.Name = "cbProveedor";
            this.cbProveedor.Size = new System.Drawing.Size(266, 22);
            this.cbProveedor.TabIndex = 50;
            // 
            // txtNumDoc
            // 
            this.txtNumDoc.Font = new System.Drawing.Font("Arial", 8.25F);
            this.txtNumDoc.Location = new System.Drawing.Point(473, 57);
            this.txtNumDoc.Name = "txtNumDoc";
            this.txtNumDoc.Size = new System.Drawing.Size(134, 20);
            this.txtNumDoc.TabIndex = 80;
            // 
            // lblFecha
            // 
            this.lblFecha.AutoSize = true;
            this.lblFecha.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblFecha.Location = new System.Drawing.Point(634, 8);
            this.lblFecha.Name = "lblFecha";
            this.lblFecha.Size = new System.Drawing.Size(83, 15);
            this.lblFecha.TabIndex = 75;
            this.lblFecha.Text = "Fecha Actual:";
            // 
            // txtFechaActual
            // 
            this.txtFechaActual.BackColor = System.Drawing.SystemColors.Control;
            this.txtFechaActual.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtFechaActual.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtFechaActual.Location = new System.Drawing.Point(719, 8);
            this.txtFechaActual.Name = "txtFechaActual";
            this.txtFechaActual.ReadOnly = true;
            this.txtFechaActual.Size = new System.Drawing.Size(76, 14);
            this.txtFechaActual.TabIndex = 76;
            this.txtFechaActual.Text = "1900/01/01";
            // 
            // dgKardex
            // 
            this.dgKardex.AllowUserToAddRows = false;
            this.dgKardex.AllowUserToDeleteRows = false;
            this.dgKardex.AllowUserToOrderColumns = true;
            this.dgKardex.AllowUserToResizeRows = false;
            this.dgKardex.BackgroundColor = System.Drawing.Color.White;
            this.dgKardex.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgKardex.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dgKardex.ColumnHeadersHeight = 30;
            this.dgKardex.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgKardex.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.tipomov,
            this.tipocausa,
            this.idbodega,
            this.proveedor,
            this.Serie,
            this.num_doc,
            this.fecha_mov,
            this.observaciones,
            this.estadomov,
            this.estadorc,
            this.monto,
            this.usuario,
            this.comp,
            this.suc,
            this.oficina,
            this.tipo_mov,
            this.tipo_causa});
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
            this.dgKardex.EnableHeadersVisualStyles = false;
            this.dgKardex.Location = new System.Drawing.Point(10, 176);
            this.dgKardex.Name = "dgKardex";
            this.dgKardex.ReadOnly = true;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgKardex.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.dgKardex.RowHeadersVisible = false;
            this.dgKardex.RowHeadersWidth = 40;
            this.dgKardex.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dgKardex.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dgKardex.Size = new System.Drawing.Size(788, 381);
            this.dgKardex.TabIndex = 71;
            this.dgKardex.TabStop = false;
            this.dgKardex.VirtualMode = true;
            this.dgKardex.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgKardex_CellDoubleClick);
            // 
            // button1
            // 
            this.button1.BackgroundImage = global::NotasCreditos.Properties.Resources.borrar;
            this.button1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.button1.ForeColor = System.Drawing.Color.Black;
            this.button1.Location = new System.Drawing.Point(726, 563);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(69, 50);
            this.button1.TabIndex = 74;
            this.button1.Text = "Salir";
            this.button1.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // btnExportar
            // 
            this.btnExportar.BackgroundImage = global::NotasCreditos.Properties.Resources.export;
            this.btnExportar.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnExportar.Enabled = false;
            this.btnExportar.Location = new System.Drawing.Point(586, 563);
            this.btnExportar.Name = "btnExportar";
            this.btnExportar.Size = new System.Drawing.Size(59, 50);
            this.btnExportar.TabIndex = 73;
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
            this.btnVisualizar.Location = new System.Drawing.Point(651, 563);
            this.btnVisualizar.Name = "btnVisualizar";
            this.btnVisualizar.Size = new System.Drawing.Size(69, 50);
            this.btnVisualizar.TabIndex = 72;
            this.btnVisualizar.Text = "Visualizar";
            this.btnVisualizar.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnVisualizar.UseVisualStyleBackColor = true;
            this.btnVisualizar.Click += new System.EventHandler(this.btnVisualizar_Click);
            // 
            // tipomov
            // 
            this.tipomov.DataPropertyName = "descripcionm";
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.TopLeft;
            this.tipomov.DefaultCellStyle = dataGridViewCellStyle4;
            this.tipomov.HeaderText = "Tipo de Movimiento";
            this.tipomov.Name = "tipomov";
            this.tipomov.ReadOnly = true;
            this.tipomov.Width = 200;
            // 
            // tipocausa
            // 
            this.tipocausa.DataPropertyName = "descripcionc";
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.TopLeft;
            this.tipocausa.DefaultCellStyle = dataGridViewCellStyle5;
            this.tipocausa.HeaderText = "Tipo de Causa";
            this.tipocausa.Name = "tipocausa";
            this.tipocausa.ReadOnly = true;
            this.tipocausa.Width = 200;
            // 
            // idbodega
            // 
            this.idbodega.DataPropertyName = "idbodega";
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.TopCenter;
            this.idbodega.DefaultCellStyle = dataGridViewCellStyle6;
            this.idbodega.HeaderText = "Bodega";
            this.idbodega.Name = "idbodega";
            this.idbodega.ReadOnly = true;
            this.idbodega.Width = 50;
            // 
            // proveedor
            // 
            this.proveedor.DataPropertyName = "nombre_razon";
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.TopLeft;
            this.proveedor.DefaultCellStyle = dataGridViewCellStyle7;
            this.proveedor.HeaderText = "Proveedor";
            this.proveedor.Name = "proveedor";
            this.proveedor.ReadOnly = true;
            this.proveedor.Width = 300;
            // 
            // Serie
            // 
            this.Serie.DataPropertyName = "serie_factura";
            dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.TopLeft;
            this.Serie.DefaultCellStyle = dataGridViewCellStyle8;
            this.Serie.HeaderText = "Serie Documento";
            this.Serie.Name = "Serie";
            this.Serie.ReadOnly = true;
            this.Serie.Width = 150;
            // 
            // num_doc
            // 
            this.num_doc.DataPropertyName = "num_mov";
            dataGridViewCellStyle9.Alignment = System.Windows.Forms.DataGridViewContentAlignment.TopRight;
            this.num_doc.DefaultCellStyle = dataGridViewCellStyle9;
            this.num_doc.HeaderText = "Número de Documento";
            this.num_doc.Name = "num_doc";
            this.num_doc.ReadOnly = true;
            this.num_doc.Width = 80;
            // 
            // fecha_mov
            // 
            this.fecha_mov.DataPropertyName = "fecha_mov";
            dataGridViewCellStyle10.Alignment = System.Windows.Forms.DataGridViewContentAlignment.TopLeft;
            this.fecha_mov.DefaultCellStyle = dataGridViewCellStyle10;
            this.fecha_mov.HeaderText = "Fecha";
            this.fecha_mov.Name = "fecha_mov";
            this.fecha_mov.ReadOnly = true;
            this.fecha_mov.Width = 90;
            // 
            // observaciones
            // 
            this.observaciones.DataPropertyName = "tx_referencia";
            dataGridViewCellStyle11.Alignment = System.Windows.Forms.DataGridViewContentAlignment.TopLeft;
            this.observaciones.DefaultCellStyle = dataGridViewCellStyle11;
            this.observaciones.HeaderText = "Observaciones";
            this.observaciones.Name = "observaciones";
            this.observaciones.ReadOnly = true;
            this.observaciones.Width = 250;
            // 
            // estadomov
            // 
            this.estadomov.DataPropertyName = "estado";
            dataGridViewCellStyle12.Alignment = System.Windows.Forms.DataGridViewContentAlignment.TopCenter;
            this.estadomov.DefaultCellStyle = dataGridViewCellStyle12;
            this.estadomov.HeaderText = "Estado Movimiento";
            this.estadomov.Name = "estadomov";
            this.estadomov.ReadOnly = true;
            this.estadomov.Width = 75;
            // 
            // estadorc
            // 
            this.estadorc.DataPropertyName = "estadorc";
            dataGridViewCellStyle13.Alignment = System.Windows.Forms.DataGridViewContentAlignment.TopLeft;
            this.estadorc.DefaultCellStyle = dataGridViewCellStyle13;
            this.estadorc.HeaderText = "Estado";
            this.estadorc.Name = "estadorc";
            this.estadorc.ReadOnly = true;
            this.estadorc.Width = 75;
            // 
            // monto
            // 
            this.monto.DataPropertyName = "monto";
            dataGridViewCellStyle14.Alignment = System.Windows.Forms.DataGridViewContentAlignment.TopRight;
            this.monto.DefaultCellStyle = dataGridViewCellStyle14;
            this.monto.HeaderText = "Valor Total del Documento";
            this.monto.Name = "monto";
            this.monto.ReadOnly = true;
            // 
            // usuario
            // 
            this.usuario.DataPropertyName = "userid";
            dataGridViewCellStyle15.Alignment = System.Windows.Forms.DataGridViewContentAlignment.TopLeft;
            this.usuario.DefaultCellStyle = dataGridViewCellStyle15;
            this.usuario.HeaderText = "Usuario";
            this.usuario.Name = "usuario";
            this.usuario.ReadOnly = true;
            this.usuario.Width = 80;
            // 
            // comp
            // 
            this.comp.DataPropertyName = "compania";
            this.comp.HeaderText = "compania";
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
            // oficina
            // 
            this.oficina.DataPropertyName = "oficina";
            this.oficina.HeaderText = "oficina";
            this.oficina.Name = "oficina";
            this.oficina.ReadOnly = true;
            this.oficina.Visible = false;
            // 
            // tipo_mov
            // 
            this.tipo_mov.DataPropertyName = "tipo_mov";
            this.tipo_mov.HeaderText = "tipo_mov";
            this.tipo_mov.Name = "tipo_mov";
            this.tipo_mov.ReadOnly = true;
            this.tipo_mov.Visible = false;
            // 
            // tipo_causa
            // 
            this.tipo_causa.DataPropertyName = "tipo_causa";
            this.tipo_causa.HeaderText = "tipo_causa";
            this.tipo_causa.Name = "tipo_causa";
            this.tipo_causa.ReadOnly = true;
            this.tipo_causa.Visible = false;
            // 
            // ResumenMovimiento
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(809, 621);
            this.Controls.Add(this.lblFecha);
            this.Controls.Add(this.txtFechaActual);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.btnExportar);
            this.Controls.Add(this.btnVisualizar);
            this.Controls.Add(this.dgKardex);
            this.Controls.Add(this.panel1);
            this.Name = "ResumenMovimiento";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Resumen Movimientos";
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgKardex)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private LogicaNegociosRecepcion.ADMRecepcion logica = new LogicaNegociosRecepcion.ADMRecepcion();
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.CheckBox chtot;
        private System.Windows.Forms.ComboBox cbOficinas;
        private System.Windows.Forms.ComboBox cbBodega;
        private System.Windows.Forms.Label lblIdBodega;
        private System.Windows.Forms.Label lblFechaI;
        public System.Windows.Forms.DateTimePicker dttFechaF;
        private System.Windows.Forms.Label lblFechaF;
        private System.Windows.Forms.Label lblOficina;
        public System.Windows.Forms.DateTimePicker dttFechaI;
        private System.Windows.Forms.Label lblFecha;
        private System.Windows.Forms.Label lblMovimiento;
        private System.Windows.Forms.TextBox txtFechaActual;
        public System.Windows.Forms.Button button1;
        private System.Windows.Forms.Button btnExportar;
        public System.Windows.Forms.Button btnVisualizar;
        public System.Windows.Forms.DataGridView dgKardex;
        private System.Windows.Forms.ComboBox cbProveedor;
        private System.Windows.Forms.Label label1;
        public PuntoVenta.Controles.ctrComboBox cbMovimientos;
        private System.Windows.Forms.TextBox txtNumDoc;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.DataGridViewTextBoxColumn tipomov;
        private System.Windows.Forms.DataGridViewTextBoxColumn tipocausa;
        private System.Windows.Forms.DataGridViewTextBoxColumn idbodega;
        private System.Windows.Forms.DataGridViewTextBoxColumn proveedor;
        private System.Windows.Forms.DataGridViewTextBoxColumn Serie;
        private System.Windows.Forms.DataGridViewTextBoxColumn num_doc;
        private System.Windows.Forms.DataGridViewTextBoxColumn fecha_mov;
        private System.Windows.Forms.DataGridViewTextBoxColumn observaciones;
        private System.Windows.Forms.DataGridViewTextBoxColumn estadomov;
        private System.Windows.Forms.DataGridViewTextBoxColumn estadorc;
        private System.Windows.Forms.DataGridViewTextBoxColumn monto;
        private System.Windows.Forms.DataGridViewTextBoxColumn usuario;
        private System.Windows.Forms.DataGridViewTextBoxColumn comp;
        private System.Windows.Forms.DataGridViewTextBoxColumn suc;
        private System.Windows.Forms.DataGridViewTextBoxColumn oficina;
        private System.Windows.Forms.DataGridViewTextBoxColumn tipo_mov;
        private System.Windows.Forms.DataGridViewTextBoxColumn tipo_causa;
        private string sucursal;
        private string compania;
    }
}
