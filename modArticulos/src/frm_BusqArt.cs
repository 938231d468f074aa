/*
 * Builds an article search dialog in code. The constructor keeps the facade, office and branch,
 * and searches on Load when it was opened with text. Enter in the box runs Buscar, which asks the
 * facade for matches and binds them. Enter or a double click in the grid runs Seleccionar, which
 * copies the current row into dtArticulo and closes. Escape closes without a choice.
 */
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using LogicaNegociosPV.Proxy;

namespace modArticulos
{
    /// <summary>
    /// The article search: finds the office's articles whose name holds the typed text (only controlled ones when
    /// EsPsicotropico is "S"), through the point of sale's article lookup, and hands back the one picked in
    /// dtArticulo (an empty table when none is).
    /// </summary>
    public class frm_BusqArt : Form
    {
        public string EsPsicotropico = "";
        /// <summary>
        /// Starts with no rows, and Buscar resets it to an empty copy of the result's columns, so a
        /// caller that gets zero rows back knows nothing was picked.
        /// </summary>
        public DataTable dtArticulo = new DataTable("dtDatos");

        private readonly FacturacionPV facturaPV;
        private readonly TextBox txtBuscar = new TextBox();
        private readonly DataGridView dgArticulos = new DataGridView();
        private readonly string oficina, sucursal;
        private DataTable dtArticulos = new DataTable("dtDatos");

        public frm_BusqArt(string texto, int opcion, string ubicacionLogicaNegocios, object conexion, string oficina, string sucursal, string caja,
            string centroCosto, string usuario, string nombreOficina, string nombreSucursal, string nombreUsuario, string compania, string usuarioBdd,
            string claveBdd, string listaPrecios, string idBodega, string ipServer, string moneda)
        {
            facturaPV = new FacturacionPV(ubicacionLogicaNegocios, conexion);
            this.oficina = oficina;
            this.sucursal = sucursal;
            Text = "Buscar artículo";
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(700, 380);
            // KeyPreview lets the form see Escape before the focused control does.
            KeyPreview = true;
            txtBuscar.Dock = DockStyle.Top;
            txtBuscar.Text = texto;
            dgArticulos.Dock = DockStyle.Fill;
            dgArticulos.ReadOnly = true;
            dgArticulos.AllowUserToAddRows = false;
            dgArticulos.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            // The grid is added first, so the box added after it docks first at the top and the
            // Fill grid takes the rest.
            Controls.Add(dgArticulos);
            Controls.Add(txtBuscar);
            // Enter is marked handled, so only the search runs.
            txtBuscar.KeyDown += (s, e) => { if (e.KeyCode == Keys.Enter) { e.Handled = true; Buscar(); } };
            dgArticulos.KeyDown += (s, e) => { if (e.KeyCode == Keys.Enter) { e.Handled = true; Seleccionar(); } };
            dgArticulos.CellDoubleClick += (s, e) => Seleccionar();
            KeyDown += (s, e) => { if (e.KeyCode == Keys.Escape) Close(); };
            // The first search runs only when the caller passed non-blank text.
            Load += (s, e) => { if (txtBuscar.Text.Trim() != "") Buscar(); };
        }

        private void Buscar()
        {
            // The first two arguments are empty and the trimmed text goes third. EsPsicotropico is
            // read at search time, so it must be set before Load to affect the first search.
            DataTable encontrados = facturaPV.ObtenerArticulo("", "", txtBuscar.Text.Trim(), oficina, EsPsicotropico, sucursal);
            // A null result, or one with two columns or fewer, is treated as no result, and the
            // previous grid and dtArticulo stay as they were.
            if (encontrados == null || encontrados.Columns.Count <= 2)
                return;
            dtArticulos = encontrados;
            // Every new search empties the choice.
            dtArticulo = encontrados.Clone();
            dgArticulos.DataSource = dtArticulos;
            dgArticulos.Focus();
        }

        private void Seleccionar()
        {
            // Stops when there is no current row or its index is past the table's rows.
            if (dgArticulos.CurrentRow == null || dgArticulos.CurrentRow.Index >= dtArticulos.Rows.Count)
                return;
            dtArticulo = dtArticulos.Clone();
            // ImportRow copies the bound row into the fresh clone, so dtArticulo holds exactly one
            // row of its own.
            dtArticulo.ImportRow(((DataRowView)dgArticulos.CurrentRow.DataBoundItem).Row);
            Close();
        }
    }
}
