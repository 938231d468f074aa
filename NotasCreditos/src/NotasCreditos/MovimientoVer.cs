/*
 * Shows one movement's lines. The constructor builds the controls and titles the label with the
 * type, number, cause and series. It then loads every kardex line of that movement type through
 * ADMRecepcion and filters them in memory down to this one movement. The filtered rows are bound
 * to a read-only grid.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using LogicaNegociosRecepcion;

namespace NotasCreditos
{
    /// <summary>
    /// The lines of one inventory movement, opened from a row of the kardex report or the movement
    /// summary. They come from SacarMovimentoKardex for the movement type (no dates, every
    /// warehouse), kept for the movement's company, branch, office, number, cause and series.
    /// </summary>
    public class MovimientoVer : Form
    {
        private Label lblMovimiento;
        private DataGridView dgMovimiento;
        private Button btnCerrar;

        public MovimientoVer(string compania, string sucursal, string oficina, string tipo_mov, string num_mov, string tipo_causa, string serie_factura)
        {
            InitializeComponent();
            lblMovimiento.Text = "Movimiento " + tipo_mov + " #" + num_mov + "   Causa: " + tipo_causa + "   Serie: " + serie_factura;
            // Only the fifth argument is filled: the type is wrapped in quotes with inner quotes
            // doubled, so AB becomes 'AB'.
            DataTable lineas = new ADMRecepcion().SacarMovimentoKardex("", "", "", "", "'" + tipo_mov.Replace("'", "''") + "'", "", "", "");
            // With no table the grid is left empty.
            if (lineas == null)
                return;
            DataView dv = new DataView(lineas);
            // RowFilter uses the same quoted-literal syntax, so every value has its quotes
            // doubled; the table needs all six columns.
            dv.RowFilter = "compania='" + compania.Replace("'", "''") + "' AND sucursal='" + sucursal.Replace("'", "''") + "' AND oficina='" + oficina.Replace("'", "''")
                + "' AND num_mov='" + num_mov.Replace("'", "''") + "' AND tipo_causa='" + tipo_causa.Replace("'", "''") + "' AND serie_factura='" + serie_factura.Replace("'", "''") + "'";
            // ToTable copies only the filtered rows into a new table, so the grid is bound to just
            // this movement.
            dgMovimiento.DataSource = dv.ToTable();
        }

        private void InitializeComponent()
        {
            this.lblMovimiento = new Label();
            this.dgMovimiento = new DataGridView();
            this.btnCerrar = new Button();
            this.lblMovimiento.Font = new Font("Arial", 9F, FontStyle.Bold);
            this.lblMovimiento.Location = new Point(12, 9);
            this.lblMovimiento.Name = "lblMovimiento";
            this.lblMovimiento.Size = new Size(760, 18);
            this.dgMovimiento.AllowUserToAddRows = false;
            this.dgMovimiento.ReadOnly = true;
            this.dgMovimiento.RowHeadersVisible = false;
            this.dgMovimiento.Location = new Point(12, 32);
            this.dgMovimiento.Name = "dgMovimiento";
            this.dgMovimiento.Size = new Size(760, 380);
            this.btnCerrar.Location = new Point(692, 420);
            this.btnCerrar.Name = "btnCerrar";
            this.btnCerrar.Size = new Size(80, 24);
            this.btnCerrar.Text = "Cerrar";
            this.btnCerrar.Click += new EventHandler(this.btnCerrar_Click);
            this.ClientSize = new Size(784, 452);
            this.Controls.AddRange(new Control[] { this.lblMovimiento, this.dgMovimiento, this.btnCerrar });
            this.Name = "MovimientoVer";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Ver Movimiento";
        }

        private void btnCerrar_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
