namespace NotasCreditos
{
    partial class CrearKit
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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CrearKit));
            this.lblArticulo = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.txtcodigo = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.dgArticulosKit = new System.Windows.Forms.DataGridView();
            this.Código = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Descripcion = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Cantidad = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Stock = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btnAnadir = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.btnBuscarKit = new PuntoVenta.Controles.ctrButton();
            this.btnCancelar = new PuntoVenta.Controles.ctrButton();
            this.btnNuevo = new PuntoVenta.Controles.ctrButton();
            this.btnDesarmar = new PuntoVenta.Controles.ctrButton();
            this.btnArmar = new PuntoVenta.Controles.ctrButton();
            this.txtCantidadKit = new PuntoVenta.Controles.ctrTextBoxNumero();
            this.panel1 = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.dgArticulosKit)).BeginInit();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblArticulo
            // 
            this.lblArticulo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblArticulo.Enabled = false;
            this.lblArticulo.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblArticulo.Location = new System.Drawing.Point(150, 12);
            this.lblArticulo.Name = "lblArticulo";
            this.lblArticulo.ReadOnly = true;
            this.lblArticulo.Size = new System.Drawing.Size(288, 20);
            this.lblArticulo.TabIndex = 31;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label6.Location = new System.Drawing.Point(95, 14);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(53, 14);
            this.label6.TabIndex = 29;
            this.label6.Text = "Artículo:";
            // 
            // txtcodigo
            // 
            this.txtcodigo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtcodigo.Enabled = false;
            this.txtcodigo.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtcodigo.Location = new System.Drawing.Point(150, 42);
            this.txtcodigo.Name = "txtcodigo";
            this.txtcodigo.ReadOnly = true;
            this.txtcodigo.Size = new System.Drawing.Size(86, 20);
            this.txtcodigo.TabIndex = 33;
            this.txtcodigo.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(98, 45);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(49, 14);
            this.label1.TabIndex = 32;
            this.label1.Text = "Código:";
            // 
            // dgArticulosKit
            // 
            this.dgArticulosKit.AllowUserToAddRows = false;
            this.dgArticulosKit.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.DisplayedCells;
            this.dgArticulosKit.BackgroundColor = System.Drawing.Color.White;
            this.dgArticulosKit.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Arial", 6.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgArticulosKit.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dgArticulosKit.ColumnHeadersHeight = 20;
            this.dgArticulosKit.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgArticulosKit.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Código,
            this.Descripcion,
            this.Cantidad,
            this.Stock});
            this.dgArticulosKit.Cursor = System.Windows.Forms.Cursors.Arrow;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgArticulosKit.DefaultCellStyle = dataGridViewCellStyle2;
            this.dgArticulosKit.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.dgArticulosKit.EnableHeadersVisualStyles = false;
            this.dgArticulosKit.Location = new System.Drawing.Point(25, 122);
            this.dgArticulosKit.MultiSelect = false;
            this.dgArticulosKit.Name = "dgArticulosKit";
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgArticulosKit.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.dgArticulosKit.RowHeadersVisible = false;
            this.dgArticulosKit.RowHeadersWidth = 40;
            this.dgArticulosKit.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dgArticulosKit.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgArticulosKit.Size = new System.Drawing.Size(553, 230);
            this.dgArticulosKit.TabIndex = 39;
            this.dgArticulosKit.TabStop = false;
            this.dgArticulosKit.VirtualMode = true;
            this.dgArticulosKit.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.dgArticulosKit_EditingControlShowing);
            // 
            // Código
            // 
            this.Código.DataPropertyName = "codigo";
            this.Código.HeaderText = "Codigo";
            this.Código.Name = "Código";
            this.Código.ReadOnly = true;
            this.Código.Width = 80;
            // 
            // Descripcion
            // 
            this.Descripcion.DataPropertyName = "descripcion";
            this.Descripcion.HeaderText = "Descripción";
            this.Descripcion.Name = "Descripcion";
            this.Descripcion.ReadOnly = true;
            this.Descripcion.Width = 300;
            // 
            // Cantidad
            // 
            this.Cantidad.DataPropertyName = "cantidad";
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.TopRight;
            this.Cantidad.DefaultCellStyle = dataGridViewCellStyle4;
            this.Cantidad.HeaderText = "Cantidad";
            this.Cantidad.Name = "Cantidad";
            this.Cantidad.Width = 80;
            // 
            // Stock
            // 
            this.Stock.DataPropertyName = "stock";
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.TopRight;
            this.Stock.DefaultCellStyle = dataGridViewCellStyle5;
            this.Stock.HeaderText = "Stock";
            this.Stock.Name = "Stock";
            this.Stock.ReadOnly = true;
            this.Stock.Width = 70;
            // 
            // btnAnadir
            // 
            this.btnAnadir.BackgroundImage = global::NotasCreditos.Properties.Resources.anadir;
            this.btnAnadir.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btnAnadir.Enabled = false;
            this.btnAnadir.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAnadir.Location = new System.Drawing.Point(373, 53);
            this.btnAnadir.Name = "btnAnadir";
            this.btnAnadir.Size = new System.Drawing.Size(65, 46);
            this.btnAnadir.TabIndex = 40;
            this.btnAnadir.Text = "Añadir Articulos";
            this.btnAnadir.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnAnadir.UseVisualStyleBackColor = true;
            this.btnAnadir.Click += new System.EventHandler(this.btnAnadir_Click);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(53, 74);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(95, 14);
            this.label3.TabIndex = 41;
            this.label3.Text = "Cantidad del Kit:";
            // 
            // btnBuscarKit
            // 
            this.btnBuscarKit.FlatAppearance.BorderSize = 0;
            this.btnBuscarKit.Image = ((System.Drawing.Image)(resources.GetObject("btnBuscarKit.Image")));
            this.btnBuscarKit.Location = new System.Drawing.Point(296, 358);
            this.btnBuscarKit.Name = "btnBuscarKit";
            this.btnBuscarKit.Size = new System.Drawing.Size(65, 50);
            this.btnBuscarKit.TabIndex = 47;
            this.btnBuscarKit.Text = "Buscar Kit";
            this.btnBuscarKit.UseVisualStyleBackColor = true;
            this.btnBuscarKit.Click += new System.EventHandler(this.btnBuscarKit_Click);
            // 
            // btnCancelar
            // 
            this.btnCancelar.Enabled = false;
            this.btnCancelar.FlatAppearance.BorderSize = 0;
            this.btnCancelar.Image = ((System.Drawing.Image)(resources.GetObject("btnCancelar.Image")));
            this.btnCancelar.Location = new System.Drawing.Point(512, 358);
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new System.Drawing.Size(65, 50);
            this.btnCancelar.TabIndex = 46;
            this.btnCancelar.Text = "Cancelar";
            this.btnCancelar.UseVisualStyleBackColor = true;
            this.btnCancelar.Click += new System.EventHandler(this.btnCancelar_Click);
            // 
            // btnNuevo
            // 
            this.btnNuevo.FlatAppearance.BorderSize = 0;
            this.btnNuevo.Image = ((System.Drawing.Image)(resources.GetObject("btnNuevo.Image")));
            this.btnNuevo.Location = new System.Drawing.Point(224, 358);
            this.btnNuevo.Name = "btnNuevo";
            this.btnNuevo.Size = new System.Drawing.Size(65, 50);
            this.btnNuevo.TabIndex = 45;
            this.btnNuevo.Text = "Nuevo Kit";
            this.btnNuevo.UseVisualStyleBackColor = true;
            this.btnNuevo.Click += new System.EventHandler(this.btnNuevo_Click);
            // 
            // btnDesarmar
            // 
            this.btnDesarmar.Enabled = false;
            this.btnDesarmar.FlatAppearance.BorderSize = 0;
            this.btnDesarmar.Image = ((System.Drawing.Image)(resources.GetObject("btnDesarmar.Image")));
            this.btnDesarmar.Location = new System.Drawing.Point(440, 358);
            this.btnDesarmar.Name = "btnDesarmar";
            this.btnDesarmar.Size = new System.Drawing.Size(65, 50);
            this.btnDesarmar.TabIndex = 44;
            this.btnDesarmar.Text = "Desarmar Kit";
            this.btnDesarmar.UseVisualStyleBackColor = true;
            this.btnDesarmar.Click += new System.EventHandler(this.btnDesarmar_Click);
            // 
            // btnArmar
            // 
            this.btnArmar.Enabled = false;
            this.btnArmar.FlatAppearance.BorderSize = 0;
            this.btnArmar.Image = ((System.Drawing.Image)(resources.GetObject("btnArmar.Image")));
            this.btnArmar.Location = new System.Drawing.Point(368, 358);
            this.btnArmar.Name = "btnArmar";
            this.btnArmar.Size = new System.Drawing.Size(65, 50);
            this.btnArmar.TabIndex = 43;
            this.btnArmar.Text = "Grabar Kit";
            this.btnArmar.UseVisualStyleBackColor = true;
            this.btnArmar.Click += new System.EventHandler(this.btnArmar_Click);
            // 
            // txtCantidadKit
            // 
            this.txtCantidadKit.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtCantidadKit.Enabled = false;
            this.txtCantidadKit.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtCantidadKit.Location = new System.Drawing.Point(150, 71);
            this.txtCantidadKit.Name = "txtCantidadKit";
            this.txtCantidadKit.Size = new System.Drawing.Size(114, 20);
            this.txtCantidadKit.TabIndex = 42;
            this.txtCantidadKit.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtCantidadKit.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtCantidadKit_KeyUp);
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.Thistle;
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.label6);
            this.panel1.Controls.Add(this.lblArticulo);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.txtcodigo);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.txtCantidadKit);
            this.panel1.Controls.Add(this.btnAnadir);
            this.panel1.Location = new System.Drawing.Point(24, 12);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(553, 104);
            this.panel1.TabIndex = 69;
            // 
            // CrearKit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(601, 423);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.btnBuscarKit);
            this.Controls.Add(this.btnCancelar);
            this.Controls.Add(this.btnNuevo);
            this.Controls.Add(this.btnDesarmar);
            this.Controls.Add(this.btnArmar);
            this.Controls.Add(this.dgArticulosKit);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "CrearKit";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Crear Kit";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.CrearKit_FormClosed);
            ((System.ComponentModel.ISupportInitialize)(this.dgArticulosKit)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
        private PuntoVenta.Controles.ctrButton btnArmar;
        private PuntoVenta.Controles.ctrButton btnDesarmar;
        private PuntoVenta.Controles.ctrButton btnNuevo;
        private PuntoVenta.Controles.ctrButton btnCancelar;
        private System.Windows.Forms.TextBox lblArticulo;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox txtcodigo;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.DataGridView dgArticulosKit;
        private System.Windows.Forms.Button btnAnadir;
        private System.Windows.Forms.Label label3;
        private PuntoVenta.Controles.ctrTextBoxNumero txtCantidadKit;
        private PuntoVenta.Controles.ctrButton btnBuscarKit;
        private System.Windows.Forms.DataGridViewTextBoxColumn Código;
        private System.Windows.Forms.DataGridViewTextBoxColumn Descripcion;
        private System.Windows.Forms.DataGridViewTextBoxColumn Cantidad;
        private System.Windows.Forms.DataGridViewTextBoxColumn Stock;
        private System.Windows.Forms.Panel panel1;
    }
}
