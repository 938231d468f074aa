namespace RecepcionTraspasos
{
    partial class frmVerificarMercaderia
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

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmVerificarMercaderia));
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.lbxMercaderia = new System.Windows.Forms.ListBox();
            this.txtCajas = new System.Windows.Forms.TextBox();
            this.txtPacas = new System.Windows.Forms.TextBox();
            this.txtFundas = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.lblNCajas = new System.Windows.Forms.Label();
            this.lblNPacas = new System.Windows.Forms.Label();
            this.lblNFundas = new System.Windows.Forms.Label();
            this.btnAceptar = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(9, 22);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(65, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Mercadería:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(23, 255);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(40, 13);
            this.label2.TabIndex = 1;
            this.label2.Text = "Pacas:";
            this.label2.Visible = false;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(23, 287);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(45, 13);
            this.label3.TabIndex = 2;
            this.label3.Text = "Fundas:";
            this.label3.Visible = false;
            // 
            // lbxMercaderia
            // 
            this.lbxMercaderia.FormattingEnabled = true;
            this.lbxMercaderia.Location = new System.Drawing.Point(18, 63);
            this.lbxMercaderia.Name = "lbxMercaderia";
            this.lbxMercaderia.Size = new System.Drawing.Size(228, 108);
            this.lbxMercaderia.TabIndex = 6;
            this.lbxMercaderia.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.lbxMercaderia_KeyPress);
            // 
            // txtCajas
            // 
            this.txtCajas.Location = new System.Drawing.Point(73, 19);
            this.txtCajas.Name = "txtCajas";
            this.txtCajas.Size = new System.Drawing.Size(173, 20);
            this.txtCajas.TabIndex = 3;
            this.txtCajas.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtCajas_KeyPress);
            // 
            // txtPacas
            // 
            this.txtPacas.Location = new System.Drawing.Point(78, 252);
            this.txtPacas.Name = "txtPacas";
            this.txtPacas.Size = new System.Drawing.Size(173, 20);
            this.txtPacas.TabIndex = 5;
            this.txtPacas.Visible = false;
            this.txtPacas.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtPacas_KeyPress);
            // 
            // txtFundas
            // 
            this.txtFundas.Location = new System.Drawing.Point(78, 278);
            this.txtFundas.Name = "txtFundas";
            this.txtFundas.Size = new System.Drawing.Size(173, 20);
            this.txtFundas.TabIndex = 6;
            this.txtFundas.Visible = false;
            this.txtFundas.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtFundas_KeyPress);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.Location = new System.Drawing.Point(61, 47);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(137, 13);
            this.label4.TabIndex = 7;
            this.label4.Text = "Mercadería Verificada:";
            // 
            // lblNCajas
            // 
            this.lblNCajas.AutoSize = true;
            this.lblNCajas.Location = new System.Drawing.Point(243, 22);
            this.lblNCajas.Name = "lblNCajas";
            this.lblNCajas.Size = new System.Drawing.Size(0, 13);
            this.lblNCajas.TabIndex = 8;
            this.lblNCajas.Visible = false;
            // 
            // lblNPacas
            // 
            this.lblNPacas.AutoSize = true;
            this.lblNPacas.Location = new System.Drawing.Point(257, 259);
            this.lblNPacas.Name = "lblNPacas";
            this.lblNPacas.Size = new System.Drawing.Size(0, 13);
            this.lblNPacas.TabIndex = 9;
            this.lblNPacas.Visible = false;
            // 
            // lblNFundas
            // 
            this.lblNFundas.AutoSize = true;
            this.lblNFundas.Location = new System.Drawing.Point(257, 285);
            this.lblNFundas.Name = "lblNFundas";
            this.lblNFundas.Size = new System.Drawing.Size(0, 13);
            this.lblNFundas.TabIndex = 10;
            this.lblNFundas.Visible = false;
            // 
            // btnAceptar
            // 
            this.btnAceptar.BackColor = System.Drawing.SystemColors.Control;
            this.btnAceptar.FlatAppearance.BorderColor = System.Drawing.Color.Black;
            this.btnAceptar.FlatAppearance.MouseDownBackColor = System.Drawing.Color.SkyBlue;
            this.btnAceptar.FlatAppearance.MouseOverBackColor = System.Drawing.Color.LightSteelBlue;
            this.btnAceptar.Image = ((System.Drawing.Image)(resources.GetObject("btnAceptar.Image")));
            this.btnAceptar.Location = new System.Drawing.Point(98, 178);
            this.btnAceptar.Name = "btnAceptar";
            this.btnAceptar.Size = new System.Drawing.Size(61, 30);
            this.btnAceptar.TabIndex = 25;
            this.btnAceptar.Text = "Aceptar";
            this.btnAceptar.UseVisualStyleBackColor = false;
            this.btnAceptar.Click += new System.EventHandler(this.btnAceptar_Click);
            // 
            // frmVerificarMercaderia
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(263, 214);
            this.ControlBox = false;
            this.Controls.Add(this.btnAceptar);
            this.Controls.Add(this.lblNFundas);
            this.Controls.Add(this.lblNPacas);
            this.Controls.Add(this.lblNCajas);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.txtFundas);
            this.Controls.Add(this.txtPacas);
            this.Controls.Add(this.txtCajas);
            this.Controls.Add(this.lbxMercaderia);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.KeyPreview = true;
            this.Name = "frmVerificarMercaderia";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "VERIFICAR MERCADERIA";
            this.Load += new System.EventHandler(this.frmVerificarMercaderia_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmVerificarMercaderia_KeyDown);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ListBox lbxMercaderia;
        private System.Windows.Forms.TextBox txtCajas;
        private System.Windows.Forms.TextBox txtPacas;
        private System.Windows.Forms.TextBox txtFundas;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label lblNCajas;
        private System.Windows.Forms.Label lblNPacas;
        private System.Windows.Forms.Label lblNFundas;
        private System.Windows.Forms.Button btnAceptar;
    }
}
