namespace FormasPago
{
    partial class frmClientesFacturacion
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmClientesFacturacion));
            this.txtdireccion = new System.Windows.Forms.TextBox();
            this.txtnombres = new System.Windows.Forms.TextBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.lblMensajeTarjeta = new modControles.ctrLabel(this.components);
            this.ctrLabel3 = new modControles.ctrLabel(this.components);
            this.lblNombres = new modControles.ctrLabel(this.components);
            this.ctrLabel1 = new modControles.ctrLabel(this.components);
            this.txtcedula = new modControles.crtTextBox();
            this.Ctrmensaje = new modControles.ctrLabel(this.components);
            this.ctrButtonI2 = new modControles.ctrButtonI(this.components);
            this.btnAceptar = new modControles.ctrButtonI(this.components);
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // txtdireccion
            // 
            this.txtdireccion.BackColor = System.Drawing.Color.White;
            this.txtdireccion.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtdireccion.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtdireccion.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtdireccion.Location = new System.Drawing.Point(80, 69);
            this.txtdireccion.Name = "txtdireccion";
            this.txtdireccion.ReadOnly = true;
            this.txtdireccion.Size = new System.Drawing.Size(232, 20);
            this.txtdireccion.TabIndex = 3;
            // 
            // txtnombres
            // 
            this.txtnombres.BackColor = System.Drawing.Color.White;
            this.txtnombres.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtnombres.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtnombres.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtnombres.Location = new System.Drawing.Point(80, 46);
            this.txtnombres.Name = "txtnombres";
            this.txtnombres.ReadOnly = true;
            this.txtnombres.Size = new System.Drawing.Size(232, 20);
            this.txtnombres.TabIndex = 2;
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.Transparent;
            this.panel1.Controls.Add(this.lblMensajeTarjeta);
            this.panel1.Controls.Add(this.ctrLabel3);
            this.panel1.Controls.Add(this.lblNombres);
            this.panel1.Controls.Add(this.ctrLabel1);
            this.panel1.Controls.Add(this.txtcedula);
            this.panel1.Controls.Add(this.txtdireccion);
            this.panel1.Controls.Add(this.txtnombres);
            this.panel1.Location = new System.Drawing.Point(7, 31);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(325, 93);
            this.panel1.TabIndex = 0;
            // 
            // lblMensajeTarjeta
            // 
            this.lblMensajeTarjeta.ASIGNARCOLOR = modControles.ctrLabel.ColorLabel.azul;
            this.lblMensajeTarjeta.AutoSize = true;
            this.lblMensajeTarjeta.BackColor = System.Drawing.Color.Transparent;
            this.lblMensajeTarjeta.Font = new System.Drawing.Font("Arial", 7F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMensajeTarjeta.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(0)))), ((int)(((byte)(126)))));
            this.lblMensajeTarjeta.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.lblMensajeTarjeta.Location = new System.Drawing.Point(79, 32);
            this.lblMensajeTarjeta.Margin = new System.Windows.Forms.Padding(3);
            this.lblMensajeTarjeta.Name = "lblMensajeTarjeta";
            this.lblMensajeTarjeta.Size = new System.Drawing.Size(206, 12);
            this.lblMensajeTarjeta.TabIndex = 1039;
            this.lblMensajeTarjeta.Text = "Para acceder a crédito, deslice la tarjeta";
            this.lblMensajeTarjeta.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // ctrLabel3
            // 
            this.ctrLabel3.ASIGNARCOLOR = modControles.ctrLabel.ColorLabel.azul;
            this.ctrLabel3.AutoSize = true;
            this.ctrLabel3.BackColor = System.Drawing.Color.Transparent;
            this.ctrLabel3.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ctrLabel3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(73)))), ((int)(((byte)(153)))));
            this.ctrLabel3.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.ctrLabel3.Location = new System.Drawing.Point(9, 72);
            this.ctrLabel3.Margin = new System.Windows.Forms.Padding(3);
            this.ctrLabel3.Name = "ctrLabel3";
            this.ctrLabel3.Size = new System.Drawing.Size(58, 14);
            this.ctrLabel3.TabIndex = 1011;
            this.ctrLabel3.Text = "Dirección";
            this.ctrLabel3.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // lblNombres
            // 
            this.lblNombres.ASIGNARCOLOR = modControles.ctrLabel.ColorLabel.azul;
            this.lblNombres.AutoSize = true;
            this.lblNombres.BackColor = System.Drawing.Color.Transparent;
            this.lblNombres.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblNombres.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(73)))), ((int)(((byte)(153)))));
            this.lblNombres.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.lblNombres.Location = new System.Drawing.Point(9, 49);
            this.lblNombres.Margin = new System.Windows.Forms.Padding(3);
            this.lblNombres.Name = "lblNombres";
            this.lblNombres.Size = new System.Drawing.Size(58, 14);
            this.lblNombres.TabIndex = 1010;
            this.lblNombres.Text = "Nombres";
            this.lblNombres.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // ctrLabel1
            // 
            this.ctrLabel1.ASIGNARCOLOR = modControles.ctrLabel.ColorLabel.azul;
            this.ctrLabel1.AutoSize = true;
            this.ctrLabel1.BackColor = System.Drawing.Color.Transparent;
            this.ctrLabel1.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ctrLabel1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(73)))), ((int)(((byte)(153)))));
            this.ctrLabel1.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.ctrLabel1.Location = new System.Drawing.Point(9, 15);
            this.ctrLabel1.Margin = new System.Windows.Forms.Padding(3);
            this.ctrLabel1.Name = "ctrLabel1";
            this.ctrLabel1.Size = new System.Drawing.Size(70, 14);
            this.ctrLabel1.TabIndex = 1009;
            this.ctrLabel1.Text = "Taj/Ruc/Ced";
            this.ctrLabel1.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // txtcedula
            // 
            this.txtcedula.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(229)))), ((int)(((byte)(172)))));
            this.txtcedula.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtcedula.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtcedula.Location = new System.Drawing.Point(80, 9);
            this.txtcedula.Name = "txtcedula";
            this.txtcedula.Size = new System.Drawing.Size(232, 20);
            this.txtcedula.TabIndex = 1;
            this.txtcedula.Texto = "";
            this.txtcedula.TIPOTEXTBOX = modControles.crtTextBox.TipoTB.SoloNumeros;
            this.txtcedula.ValidationMode = modControles.crtTextBox.ValidationModes.None;
            this.txtcedula.ValidationText = "";
            this.txtcedula.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtcedula_KeyPress);
            // 
            // Ctrmensaje
            // 
            this.Ctrmensaje.ASIGNARCOLOR = modControles.ctrLabel.ColorLabel.azul;
            this.Ctrmensaje.AutoSize = true;
            this.Ctrmensaje.BackColor = System.Drawing.Color.Transparent;
            this.Ctrmensaje.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Ctrmensaje.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(73)))), ((int)(((byte)(153)))));
            this.Ctrmensaje.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.Ctrmensaje.Location = new System.Drawing.Point(39, 9);
            this.Ctrmensaje.Margin = new System.Windows.Forms.Padding(3);
            this.Ctrmensaje.Name = "Ctrmensaje";
            this.Ctrmensaje.Size = new System.Drawing.Size(263, 16);
            this.Ctrmensaje.TabIndex = 1012;
            this.Ctrmensaje.Text = "LA FACTURA SE IMPRIMIRA AL CLIENTE";
            this.Ctrmensaje.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // ctrButtonI2
            // 
            this.ctrButtonI2.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(214)))), ((int)(((byte)(207)))), ((int)(((byte)(201)))));
            this.ctrButtonI2.FlatAppearance.BorderSize = 0;
            this.ctrButtonI2.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.ctrButtonI2.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.ctrButtonI2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ctrButtonI2.Font = new System.Drawing.Font("Arial", 6.75F);
            this.ctrButtonI2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(73)))), ((int)(((byte)(153)))));
            this.ctrButtonI2.Image = ((System.Drawing.Image)(resources.GetObject("ctrButtonI2.Image")));
            this.ctrButtonI2.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.ctrButtonI2.Location = new System.Drawing.Point(97, 125);
            this.ctrButtonI2.Name = "ctrButtonI2";
            this.ctrButtonI2.Size = new System.Drawing.Size(75, 50);
            this.ctrButtonI2.TabIndex = 1008;
            this.ctrButtonI2.Text = "SALIR";
            this.ctrButtonI2.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.ctrButtonI2.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.ctrButtonI2.TIPOIMAGEN = modControles.ctrButtonI.TipoImagen.salir_comp;
            this.ctrButtonI2.UseVisualStyleBackColor = true;
            this.ctrButtonI2.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.ctrButtonI2_PreviewKeyDown);
            // 
            // btnAceptar
            // 
            this.btnAceptar.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(214)))), ((int)(((byte)(207)))), ((int)(((byte)(201)))));
            this.btnAceptar.FlatAppearance.BorderSize = 0;
            this.btnAceptar.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnAceptar.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnAceptar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAceptar.Font = new System.Drawing.Font("Arial", 6.75F);
            this.btnAceptar.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(73)))), ((int)(((byte)(153)))));
            this.btnAceptar.Image = ((System.Drawing.Image)(resources.GetObject("btnAceptar.Image")));
            this.btnAceptar.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnAceptar.Location = new System.Drawing.Point(13, 125);
            this.btnAceptar.Name = "btnAceptar";
            this.btnAceptar.Size = new System.Drawing.Size(75, 50);
            this.btnAceptar.TabIndex = 1007;
            this.btnAceptar.Text = "ACEPTAR";
            this.btnAceptar.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnAceptar.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnAceptar.TIPOIMAGEN = modControles.ctrButtonI.TipoImagen.aceptar;
            this.btnAceptar.UseVisualStyleBackColor = true;
            this.btnAceptar.Click += new System.EventHandler(this.btnAceptar_Click_1);
            this.btnAceptar.KeyDown += new System.Windows.Forms.KeyEventHandler(this.btnAceptar_KeyDown);
            // 
            // frmClientesFacturacion
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(214)))), ((int)(((byte)(207)))), ((int)(((byte)(201)))));
            this.ClientSize = new System.Drawing.Size(340, 175);
            this.ControlBox = false;
            this.Controls.Add(this.Ctrmensaje);
            this.Controls.Add(this.ctrButtonI2);
            this.Controls.Add(this.btnAceptar);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.Name = "frmClientesFacturacion";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Información Cliente";
            this.Load += new System.EventHandler(this.frmClientesFacturacion_Load);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.frmClientesFacturacion_KeyPress);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmClientesFacturacion_KeyDown);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TextBox txtdireccion;
        private System.Windows.Forms.TextBox txtnombres;
        private System.Windows.Forms.Panel panel1;
        private modControles.crtTextBox txtcedula;
        private modControles.ctrButtonI btnAceptar;
        private modControles.ctrLabel ctrLabel3;
        private modControles.ctrLabel lblNombres;
        private modControles.ctrLabel ctrLabel1;
        private modControles.ctrButtonI ctrButtonI2;
        private modControles.ctrLabel Ctrmensaje;
        private modControles.ctrLabel lblMensajeTarjeta;
    }
}
