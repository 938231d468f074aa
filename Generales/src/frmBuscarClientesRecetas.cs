/*
 * Loads the customer's prescription headers once and shows them in a read-only grid. Enter or
 * double-click copies the current row into DtSelect, clears BandSaldos and closes. Escape closes
 * with BandSaldos still true and DtSelect an empty copy of the columns.
 */
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using LogicaNegociosPV.Proxy;

namespace Generales
{
    /// <summary>
    /// The customer's saved prescriptions (headers of PV_CABECERA_SALDOS, through the point of sale's prescription
    /// lookup); DtSelect holds the one picked. BandSaldos is set when the cashier leaves without picking one.
    /// </summary>
    public class frmBuscarClientesRecetas : Form
    {
        public DataTable DtSelect;
        public bool BandSaldos = true;

        private readonly DataGridView dgRecetas = new DataGridView();
        private readonly DataTable dtRecetas;

        public frmBuscarClientesRecetas(string cedula, string ubicacionLogicaNegocios, object conexion)
        {
            // The cédula is trimmed and its quotes doubled inside the quoted filter. A null cédula
            // becomes "", and a null lookup result becomes an empty table, so Clone and the grid
            // binding never see null.
            dtRecetas = new FacturacionPV(ubicacionLogicaNegocios, conexion).ObtenerCabReceta("numero_idcliente='" + (cedula ?? "").Trim().Replace("'", "''") + "'") ?? new DataTable();
            DtSelect = dtRecetas.Clone();
            Text = "Recetas del cliente";
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(640, 360);
            KeyPreview = true;
            dgRecetas.Dock = DockStyle.Fill;
            dgRecetas.ReadOnly = true;
            dgRecetas.AllowUserToAddRows = false;
            dgRecetas.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dgRecetas.DataSource = dtRecetas;
            Controls.Add(dgRecetas);
            dgRecetas.KeyDown += (s, e) => { if (e.KeyCode == Keys.Enter) { e.Handled = true; Seleccionar(); } };
            dgRecetas.CellDoubleClick += (s, e) => Seleccionar();
            KeyDown += (s, e) => { if (e.KeyCode == Keys.Escape) Close(); };
        }

        private void Seleccionar()
        {
            // A current row whose index lies past the table's rows is ignored rather than read.
            if (dgRecetas.CurrentRow == null || dgRecetas.CurrentRow.Index >= dtRecetas.Rows.Count)
                return;
            DtSelect = dtRecetas.Clone();
            DtSelect.ImportRow(((DataRowView)dgRecetas.CurrentRow.DataBoundItem).Row);
            BandSaldos = false;
            Close();
        }
    }
}
