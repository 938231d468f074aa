/*
 * A small dialog that takes an authorization number and an audit number and sends a void for them
 * through ProcesarTarjeta, built from the office, till and server folder given to the constructor.
 * The form never displays the result: the caller reads Dtrespuesta after the form closes and finds
 * either an error column or the approval columns that Requerimiento_anulazion produces.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace Credito
{
    public class Anulacion : Form
    {
        private string local, caja;

        #region variables
        private string ruta_servidor;
        #endregion

        private Label label1;
        private Label label2;
        private TextBox txtAutorizacion;
        private TextBox txtAuditoria;
        private Button btnAnular;
        private ListBox lstDatos;

        /// <summary>
        /// Holds the table from the last Anular click; the setter lets a caller replace or clear
        /// it.
        /// </summary>
        public DataTable Dtrespuesta
        {
            get
            {
                return dtrespuesta;
            }
            set
            {
                dtrespuesta = value;
            }
        }
        /// <summary>
        /// Starts empty, so callers see no rows until a void request has been sent.
        /// </summary>
        private DataTable dtrespuesta = new DataTable();

        private IContainer components = null;
        
        /// <summary>
        /// The three values are only stored here; they reach ProcesarTarjeta on each click, and its
        /// constructor then looks up the till's terminal.
        /// </summary>
        public Anulacion(string oficina,string numero_caja, string ruta_servidor)
        {
           InitializeComponent();
            local = oficina;
            caja = numero_caja;
            this.ruta_servidor = ruta_servidor;
        }

        private void btnAnular_Click(object sender, EventArgs e)
        {
            // A new processor is built on every click, even when validation then fails.
            ProcesarTarjeta procesador = new ProcesarTarjeta(local, caja, ruta_servidor);
            // Only exact empty text is rejected, so whitespace-only entries still reach the
            // processor.
            if (txtAutorizacion.Text != "" && txtAuditoria.Text != "")
            {

                string NroAutorizacion = txtAutorizacion.Text;
                string NroAuditoria = txtAuditoria.Text;

                 // Audit number goes first, then authorization; the returned table replaces any
                 // earlier response.
                 dtrespuesta = procesador.Requerimiento_anulazion(NroAuditoria, NroAutorizacion);
            }
            else
                MessageBox.Show("El número de Autorización y  de Auditoría no pueden estar vacíos");
        }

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
            this.label1 = new Label();
            this.label2 = new Label();
            this.txtAutorizacion = new TextBox();
            this.txtAuditoria = new TextBox();
            this.lstDatos = new ListBox();
            this.btnAnular = new Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold);
            this.label1.ForeColor = Color.DodgerBlue;
            this.label1.Location = new Point(10, 9);
            this.label1.Name = "label1";
            this.label1.Size = new Size(128, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Número Autorización:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold);
            this.label2.ForeColor = Color.DodgerBlue;
            this.label2.Location = new Point(10, 35);
            this.label2.Name = "label2";
            this.label2.Size = new Size(110, 13);
            this.label2.TabIndex = 1;
            this.label2.Text = "Número Auditoría:";
            // 
            // txtAutorizacion
            // 
            this.txtAutorizacion.Location = new Point(140, 6);
            this.txtAutorizacion.Name = "txtAutorizacion";
            this.txtAutorizacion.Size = new Size(100, 20);
            this.txtAutorizacion.TabIndex = 2;
            // 
            // txtAuditoria
            // 
            this.txtAuditoria.Location = new Point(140, 32);
            this.txtAuditoria.Name = "txtAuditoria";
            this.txtAuditoria.Size = new Size(100, 20);
            this.txtAuditoria.TabIndex = 3;
            // 
            // lstDatos
            // 
            this.lstDatos.FormattingEnabled = true;
            this.lstDatos.Location = new Point(12, 58);
            this.lstDatos.Name = "lstDatos";
            this.lstDatos.Size = new Size(44, 17);
            this.lstDatos.TabIndex = 6;
            this.lstDatos.Visible = false;
            // 
            // btnAnular
            // 
            this.btnAnular.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Bold);
            this.btnAnular.ForeColor = Color.Crimson;
            this.btnAnular.Image = global::Credito.Properties.Resources.IconosEliminar;
            this.btnAnular.ImageAlign = ContentAlignment.MiddleLeft;
            this.btnAnular.Location = new Point(246, 12);
            this.btnAnular.Name = "btnAnular";
            this.btnAnular.Size = new Size(88, 31);
            this.btnAnular.TabIndex = 4;
            this.btnAnular.Text = "Anular";
            this.btnAnular.TextAlign = ContentAlignment.MiddleRight;
            this.btnAnular.UseVisualStyleBackColor = true;
            this.btnAnular.Click += new EventHandler(this.btnAnular_Click);
            // 
            // Anulacion
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = SystemColors.ActiveCaptionText;
            this.ClientSize = new Size(335, 56);
            this.Controls.Add(this.lstDatos);
            this.Controls.Add(this.btnAnular);
            this.Controls.Add(this.txtAuditoria);
            this.Controls.Add(this.txtAutorizacion);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Anulacion";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Anulación";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }

}
