/*
 * Shows a read-only dialog that binds the DataTable it receives straight to a grid. Its only
 * action is closing on Aceptar, and it keeps no other state.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace NotasCreditos
{
    /// <summary>
    /// Lists the rows that a job could not take (e.g. CargaInicial's codes missing from the
    /// catalogue), as the table it is given.
    /// </summary>
    public class DetalleError : Form
    {
        private DataGridView dgErrores;
        private Button btnAceptar;

        /// <summary>
        /// The whole form is built in the constructor. The grid shows whatever columns the given
        /// table has, stretched to the grid's width.
        /// </summary>
        public DetalleError(DataTable errores)
        {
            this.dgErrores = new DataGridView();
            this.btnAceptar = new Button();
            this.dgErrores.AllowUserToAddRows = false;
            this.dgErrores.ReadOnly = true;
            this.dgErrores.RowHeadersVisible = false;
            this.dgErrores.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.dgErrores.Location = new Point(12, 12);
            this.dgErrores.Name = "dgErrores";
            this.dgErrores.Size = new Size(560, 300);
            // The table is bound as given, so the rows appear in the caller's order; with null the
            // grid stays empty.
            this.dgErrores.DataSource = errores;
            this.btnAceptar.Location = new Point(492, 320);
            this.btnAceptar.Name = "btnAceptar";
            this.btnAceptar.Size = new Size(80, 24);
            this.btnAceptar.Text = "Aceptar";
            this.btnAceptar.Click += new EventHandler(this.btnAceptar_Click);
            this.ClientSize = new Size(584, 352);
            this.Controls.Add(this.dgErrores);
            this.Controls.Add(this.btnAceptar);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Name = "DetalleError";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Detalle de Errores";
        }

        private void btnAceptar_Click(object sender, EventArgs e)
        {
            // Sets no DialogResult, so the dialog returns nothing to its caller.
            Close();
        }
    }
}
