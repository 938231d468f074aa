namespace NotasCreditos
{
    partial class CargaInicial
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CargaInicial));
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.btnCargar = new System.Windows.Forms.Button();
            this.dgCargaInicial = new System.Windows.Forms.DataGridView();
            this.Codigo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Descripcion = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Cantidad = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.txtNombre = new System.Windows.Forms.TextBox();
            this.txtDireccion = new System.Windows.Forms.TextBox();
            this.btnSubir = new System.Windows.Forms.Button();
            this.lblTotalArticulo = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.cbOficinas = new System.Windows.Forms.ComboBox();
            this.cbBodega = new System.Windows.Forms.ComboBox();
            this.lblIdBodega = new System.Windows.Forms.Label();
            this.lblOficina = new System.Windows.Forms.Label();
            this.lblTotalArticuloNO = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.dateTimePicker1 = new System.Windows.Forms.DateTimePicker();
            ((System.ComponentModel.ISupportInitialize)(this.dgCargaInicial)).BeginInit();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnCargar
            // 
            this.btnCargar.BackgroundImage = global::NotasCreditos.Properties.Resources.BarcarArch;
            this.btnCargar.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btnCargar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCargar.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnCargar.Location = new System.Drawing.Point(15, 13);
            this.btnCargar.Name = "btnCargar";
            this.btnCargar.Size = new System.Drawing.Size(88, 70);
            this.btnCargar.TabIndex = 0;
            this.btnCargar.Text = "Buscar Archivo";
            this.btnCargar.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.toolTip1.SetToolTip(this.btnCargar, "Buscar Archivo Inicial");
            this.btnCargar.UseVisualStyleBackColor = true;
            this.btnCargar.Click += new System.EventHandler(this.btnCargar_Click);
            // 
            // dgCargaInicial
            // 
            this.dgCargaInicial.AllowUserToAddRows = false;
            this.dgCargaInicial.AllowUserToDeleteRows = false;
            this.dgCargaInicial.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.DisplayedCells;
            this.dgCargaInicial.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.Sunken;
            this.dgCargaInicial.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgCargaInicial.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dgCargaInicial.ColumnHeadersHeight = 20;
            this.dgCargaInicial.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgCargaInicial.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Codigo,
            this.Descripcion,
            this.Cantidad});
            this.dgCargaInicial.Cursor = System.Windows.Forms.Cursors.Arrow;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgCargaInicial.DefaultCellStyle = dataGridViewCellStyle2;
            this.dgCargaInicial.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.dgCargaInicial.Enabled = false;
            this.dgCargaInicial.EnableHeadersVisualStyles = false;
            this.dgCargaInicial.Location = new System.Drawing.Point(12, 178);
            this.dgCargaInicial.MultiSelect = false;
            this.dgCargaInicial.Name = "dgCargaInicial";
            this.dgCargaInicial.ReadOnly = true;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgCargaInicial.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.dgCargaInicial.RowHeadersVisible = false;
            this.dgCargaInicial.RowHeadersWidth = 40;
            this.dgCargaInicial.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dgCargaInicial.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgCargaInicial.Size = new System.Drawing.Size(580, 274);
            this.dgCargaInicial.TabIndex = 11;
            this.dgCargaInicial.TabStop = false;
            this.dgCargaInicial.VirtualMode = true;
            this.dgCargaInicial.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.dgCargaInicial_EditingControlShowing);
            // 
            // Codigo
            // 
            this.Codigo.DataPropertyName = "codigo";
            this.Codigo.HeaderText = "Código";
            this.Codigo.Name = "Codigo";
            this.Codigo.ReadOnly = true;
            this.Codigo.Width = 80;
            // 
            // Descripcion
            // 
            this.Descripcion.DataPropertyName = "descripcion";
            this.Descripcion.HeaderText = "Descripción";
            this.Descripcion.Name = "Descripcion";
            this.Descripcion.ReadOnly = true;
            this.Descripcion.Width = 400;
            // 
            // Cantidad
            // 
            this.Cantidad.DataPropertyName = "existencias";
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.TopRight;
            this.Cantidad.DefaultCellStyle = dataGridViewCellStyle4;
            this.Cantidad.HeaderText = "Cantidad";
            this.Cantidad.Name = "Cantidad";
            this.Cantidad.ReadOnly = true;
            this.Cantidad.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.Cantidad.Width = 80;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(143, 69);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(88, 14);
            this.label1.TabIndex = 12;
            this.label1.Text = "Nombre Archivo:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(135, 95);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(96, 14);
            this.label2.TabIndex = 13;
            this.label2.Text = "Dirección Archivo:";
            // 
            // txtNombre
            // 
            this.txtNombre.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtNombre.Location = new System.Drawing.Point(234, 66);
            this.txtNombre.Name = "txtNombre";
            this.txtNombre.ReadOnly = true;
            this.txtNombre.Size = new System.Drawing.Size(304, 20);
            this.txtNombre.TabIndex = 14;
            // 
            // txtDireccion
            // 
            this.txtDireccion.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtDireccion.Location = new System.Drawing.Point(234, 93);
            this.txtDireccion.Name = "txtDireccion";
            this.txtDireccion.ReadOnly = true;
            this.txtDireccion.Size = new System.Drawing.Size(304, 20);
            this.txtDireccion.TabIndex = 15;
            // 
            // btnSubir
            // 
            this.btnSubir.BackgroundImage = global::NotasCreditos.Properties.Resources.Subir;
            this.btnSubir.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnSubir.Enabled = false;
            this.btnSubir.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSubir.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnSubir.Location = new System.Drawing.Point(527, 458);
            this.btnSubir.Name = "btnSubir";
            this.btnSubir.Size = new System.Drawing.Size(65, 50);
            this.btnSubir.TabIndex = 16;
            this.btnSubir.Text = "Subir Archivo";
            this.btnSubir.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnSubir.UseVisualStyleBackColor = true;
            this.btnSubir.Click += new System.EventHandler(this.btnSubir_Click);
            // 
            // lblTotalArticulo
            // 
            this.lblTotalArticulo.AutoSize = true;
            this.lblTotalArticulo.ForeColor = System.Drawing.Color.Red;
            this.lblTotalArticulo.Location = new System.Drawing.Point(45, 466);
            this.lblTotalArticulo.Name = "lblTotalArticulo";
            this.lblTotalArticulo.Size = new System.Drawing.Size(0, 13);
            this.lblTotalArticulo.TabIndex = 17;
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.Thistle;
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.dateTimePicker1);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.cbOficinas);
            this.panel1.Controls.Add(this.cbBodega);
            this.panel1.Controls.Add(this.lblIdBodega);
            this.panel1.Controls.Add(this.lblOficina);
            this.panel1.Controls.Add(this.btnCargar);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.txtDireccion);
            this.panel1.Controls.Add(this.txtNombre);
            this.panel1.Location = new System.Drawing.Point(12, 12);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(580, 160);
            this.panel1.TabIndex = 69;
            // 
            // cbOficinas
            // 
            this.cbOficinas.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.cbOficinas.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.cbOficinas.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbOficinas.FormattingEnabled = true;
            this.cbOficinas.Location = new System.Drawing.Point(234, 13);
            this.cbOficinas.Name = "cbOficinas";
            this.cbOficinas.Size = new System.Drawing.Size(239, 22);
            this.cbOficinas.TabIndex = 49;
            this.cbOficinas.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.cbOficinas_KeyPress);
            this.cbOficinas.SelectedValueChanged += new System.EventHandler(this.cbOficinas_SelectedValueChanged);
            // 
            // cbBodega
            // 
            this.cbBodega.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.cbBodega.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.cbBodega.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbBodega.FormattingEnabled = true;
            this.cbBodega.Location = new System.Drawing.Point(234, 38);
            this.cbBodega.Name = "cbBodega";
            this.cbBodega.Size = new System.Drawing.Size(239, 22);
            this.cbBodega.TabIndex = 50;
            this.cbBodega.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.cbOficinas_KeyPress);
            // 
            // lblIdBodega
            // 
            this.lblIdBodega.AutoSize = true;
            this.lblIdBodega.Font = new System.Drawing.Font("Arial", 8.25F);
            this.lblIdBodega.Location = new System.Drawing.Point(178, 42);
            this.lblIdBodega.Name = "lblIdBodega";
            this.lblIdBodega.Size = new System.Drawing.Size(54, 14);
            this.lblIdBodega.TabIndex = 48;
            this.lblIdBodega.Text = "BODEGA:";
            // 
            // lblOficina
            // 
            this.lblOficina.AutoSize = true;
            this.lblOficina.Font = new System.Drawing.Font("Arial", 8.25F);
            this.lblOficina.Location = new System.Drawing.Point(178, 16);
            this.lblOficina.Name = "lblOficina";
            this.lblOficina.Size = new System.Drawing.Size(50, 14);
            this.lblOficina.TabIndex = 51;
            this.lblOficina.Text = "OFICINA:";
            // 
            // lblTotalArticuloNO
            // 
            this.lblTotalArticuloNO.AutoSize = true;
            this.lblTotalArticuloNO.ForeColor = System.Drawing.Color.Red;
            this.lblTotalArticuloNO.Location = new System.Drawing.Point(45, 493);
            this.lblTotalArticuloNO.Name = "lblTotalArticuloNO";
            this.lblTotalArticuloNO.Size = new System.Drawing.Size(0, 13);
            this.lblTotalArticuloNO.TabIndex = 70;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(132, 123);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(87, 14);
            this.label3.TabIndex = 52;
            this.label3.Text = "Fecha de Carga:";
            // 
            // dateTimePicker1
            // 
            this.dateTimePicker1.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dateTimePicker1.Location = new System.Drawing.Point(234, 119);
            this.dateTimePicker1.Name = "dateTimePicker1";
            this.dateTimePicker1.Size = new System.Drawing.Size(90, 20);
            this.dateTimePicker1.TabIndex = 53;
            // 
            // CargaInicial
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(607, 520);
            this.Controls.Add(this.lblTotalArticuloNO);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.lblTotalArticulo);
            this.Controls.Add(this.btnSubir);
            this.Controls.Add(this.dgCargaInicial);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "CargaInicial";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Carga Inicial";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.CargaInicial_FormClosed);
            ((System.ComponentModel.ISupportInitialize)(this.dgCargaInicial)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Button btnCargar;
        private System.Windows.Forms.DataGridView dgCargaInicial;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtNombre;
        private System.Windows.Forms.TextBox txtDireccion;
        private System.Windows.Forms.DataGridViewTextBoxColumn Codigo;
        private System.Windows.Forms.DataGridViewTextBoxColumn Descripcion;
        private System.Windows.Forms.DataGridViewTextBoxColumn Cantidad;
        private System.Windows.Forms.Button btnSubir;
        private System.Windows.Forms.Label lblTotalArticulo;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.ComboBox cbOficinas;
        private System.Windows.Forms.ComboBox cbBodega;
        private System.Windows.Forms.Label lblIdBodega;
        private System.Windows.Forms.Label lblOficina;
        private System.Windows.Forms.Label lblTotalArticuloNO;
        private System.Windows.Forms.DateTimePicker dateTimePicker1;
        private System.Windows.Forms.Label label3;
    }
}
