/*
 * Shows a given text in a small fixed dialog and closes when Aceptar is pressed.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
#pragma warning disable 108, 114

namespace InvInicialPDA
{
    public class frmobservacion : Form
    {
        private System.Windows.Forms.MainMenu mainMenu1;
        private System.Windows.Forms.Button btnAceptar;
        private System.Windows.Forms.Label lblObservacion;
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// obs is placed in the label as given, with no trimming or checks.
        /// </summary>
        public frmobservacion(string obs)
        {
            InitializeComponent();
            this.lblObservacion.Text = obs;
        }
        /// <summary>
        /// ControlBox is false, so this button is the form's own way to close it.
        /// </summary>
        private void btnAceptar_Click(object sender, EventArgs e)
        {
            this.Close();
        }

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
            this.mainMenu1 = new System.Windows.Forms.MainMenu();
            this.btnAceptar = new System.Windows.Forms.Button();
            this.lblObservacion = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // btnAceptar
            // 
            this.btnAceptar.Location = new System.Drawing.Point(83, 247);
            this.btnAceptar.Name = "btnAceptar";
            this.btnAceptar.Size = new System.Drawing.Size(72, 20);
            this.btnAceptar.TabIndex = 0;
            this.btnAceptar.Text = "Aceptar";
            this.btnAceptar.Click += new System.EventHandler(this.btnAceptar_Click);
            // 
            // lblObservacion
            // 
            this.lblObservacion.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.lblObservacion.Location = new System.Drawing.Point(6, 5);
            this.lblObservacion.Name = "lblObservacion";
            this.lblObservacion.Size = new System.Drawing.Size(229, 237);
            // 
            // frmobservacion
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(240, 268);
            this.ControlBox = false;
            this.Controls.Add(this.lblObservacion);
            this.Controls.Add(this.btnAceptar);
            this.Menu = this.mainMenu1;
            this.Name = "frmobservacion";
            this.Text = "Observación";
            this.ResumeLayout(false);

        }
    }
}
