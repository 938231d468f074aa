namespace FormasPago
{
    partial class frmTarjetaEfectivo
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmTarjetaEfectivo));
            this.ctrButtonI1 = new modControles.ctrButtonI(this.components);
            this.txtSaldoEfectivo = new modControles.crtTextBox();
            this.txtUsadoEfectivo = new modControles.crtTextBox();
            this.txtCupoEfectivo = new modControles.crtTextBox();
            this.label74 = new System.Windows.Forms.Label();
            this.label75 = new System.Windows.Forms.Label();
            this.label76 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // ctrButtonI1
            // 
            this.ctrButtonI1.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.ctrButtonI1.FlatAppearance.BorderSize = 0;
            this.ctrButtonI1.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.ctrButtonI1.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.ctrButtonI1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ctrButtonI1.Font = new System.Drawing.Font("Arial", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ctrButtonI1.ForeColor = System.Drawing.Color.FromArgb(0, 73, 153);
            this.ctrButtonI1.Image = ((System.Drawing.Image)(resources.GetObject("ctrButtonI1.Image")));
            this.ctrButtonI1.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.ctrButtonI1.Location = new System.Drawing.Point(8, 84);
            this.ctrButtonI1.Name = "ctrButtonI1";
            this.ctrButtonI1.Size = new System.Drawing.Size(75, 50);
            this.ctrButtonI1.TabIndex = 1;
            this.ctrButtonI1.Text = "ACEPTAR";
            this.ctrButtonI1.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.ctrButtonI1.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.ctrButtonI1.TIPOIMAGEN = modControles.ctrButtonI.TipoImagen.Aceptar;
            this.ctrButtonI1.UseVisualStyleBackColor = true;
            // 
            // txtSaldoEfectivo
            // 
            this.txtSaldoEfectivo.BackColor = System.Drawing.Color.White;
            this.txtSaldoEfectivo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtSaldoEfectivo.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtSaldoEfectivo.Location = new System.Drawing.Point(312, 15);
            this.txtSaldoEfectivo.Name = "txtSaldoEfectivo";
            this.txtSaldoEfectivo.ReadOnly = true;
            this.txtSaldoEfectivo.Size = new System.Drawing.Size(112, 20);
            this.txtSaldoEfectivo.TabIndex = 1043;
            this.txtSaldoEfectivo.Text = "0";
            this.txtSaldoEfectivo.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtSaldoEfectivo.Texto = "0";
            this.txtSaldoEfectivo.TIPOTEXTBOX = modControles.crtTextBox.TipoTB.Decimal;
            this.txtSaldoEfectivo.ValidationMode = modControles.crtTextBox.ValidationModes.None;
            this.txtSaldoEfectivo.ValidationText = "";
            // 
            // txtUsadoEfectivo
            // 
            this.txtUsadoEfectivo.BackColor = System.Drawing.Color.White;
            this.txtUsadoEfectivo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtUsadoEfectivo.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtUsadoEfectivo.Location = new System.Drawing.Point(99, 49);
            this.txtUsadoEfectivo.Name = "txtUsadoEfectivo";
            this.txtUsadoEfectivo.ReadOnly = true;
            this.txtUsadoEfectivo.Size = new System.Drawing.Size(100, 20);
            this.txtUsadoEfectivo.TabIndex = 1044;
            this.txtUsadoEfectivo.Text = "0";
            this.txtUsadoEfectivo.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtUsadoEfectivo.Texto = "0";
            this.txtUsadoEfectivo.TIPOTEXTBOX = modControles.crtTextBox.TipoTB.Decimal;
            this.txtUsadoEfectivo.ValidationMode = modControles.crtTextBox.ValidationModes.None;
            this.txtUsadoEfectivo.ValidationText = "";
            // 
            // txtCupoEfectivo
            // 
            this.txtCupoEfectivo.BackColor = System.Drawing.Color.White;
            this.txtCupoEfectivo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtCupoEfectivo.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtCupoEfectivo.Location = new System.Drawing.Point(99, 17);
            this.txtCupoEfectivo.Name = "txtCupoEfectivo";
            this.txtCupoEfectivo.ReadOnly = true;
            this.txtCupoEfectivo.Size = new System.Drawing.Size(100, 20);
            this.txtCupoEfectivo.TabIndex = 1042;
            this.txtCupoEfectivo.Text = "0";
            this.txtCupoEfectivo.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtCupoEfectivo.Texto = "0";
            this.txtCupoEfectivo.TIPOTEXTBOX = modControles.crtTextBox.TipoTB.Decimal;
            this.txtCupoEfectivo.ValidationMode = modControles.crtTextBox.ValidationModes.None;
            this.txtCupoEfectivo.ValidationText = "";
            // 
            // label74
            // 
            this.label74.AutoSize = true;
            this.label74.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label74.ForeColor = System.Drawing.Color.FromArgb(0, 74, 153);
            this.label74.Location = new System.Drawing.Point(221, 18);
            this.label74.Name = "label74";
            this.label74.Size = new System.Drawing.Size(89, 14);
            this.label74.TabIndex = 1041;
            this.label74.Text = "Saldo Disponible:";
            // 
            // label75
            // 
            this.label75.AutoSize = true;
            this.label75.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label75.ForeColor = System.Drawing.Color.FromArgb(0, 74, 153);
            this.label75.Location = new System.Drawing.Point(12, 51);
            this.label75.Name = "label75";
            this.label75.Size = new System.Drawing.Size(78, 14);
            this.label75.TabIndex = 1040;
            this.label75.Text = "Cupo Utilizado:";
            // 
            // label76
            // 
            this.label76.AutoSize = true;
            this.label76.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label76.ForeColor = System.Drawing.Color.FromArgb(0, 74, 153);
            this.label76.Location = new System.Drawing.Point(12, 19);
            this.label76.Name = "label76";
            this.label76.Size = new System.Drawing.Size(84, 14);
            this.label76.TabIndex = 1039;
            this.label76.Text = "Cupo Asignado:";
            // 
            // frmTarjetaEfectivo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(214, 207, 201);
            this.ClientSize = new System.Drawing.Size(437, 144);
            this.ControlBox = false;
            this.Controls.Add(this.txtSaldoEfectivo);
            this.Controls.Add(this.txtUsadoEfectivo);
            this.Controls.Add(this.txtCupoEfectivo);
            this.Controls.Add(this.label74);
            this.Controls.Add(this.label75);
            this.Controls.Add(this.label76);
            this.Controls.Add(this.ctrButtonI1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.Name = "frmTarjetaEfectivo";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Monto Cupo Efectivo";
            this.Load += new System.EventHandler(this.frmTarjetaEfectivo_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmTarjetaEfectivo_KeyDown);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private modControles.ctrButtonI ctrButtonI1;
        private modControles.crtTextBox txtSaldoEfectivo;
        private modControles.crtTextBox txtUsadoEfectivo;
        private modControles.crtTextBox txtCupoEfectivo;
        private System.Windows.Forms.Label label74;
        private System.Windows.Forms.Label label75;
        private System.Windows.Forms.Label label76;
    }
}
