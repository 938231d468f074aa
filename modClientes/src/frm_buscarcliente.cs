using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using LogicaNegociosPV.Proxy;

namespace modClientes
{
    /// <summary>
    /// The customer chooser: lists the customers it is handed (or the ones found by the typed ID or name, through
    /// the point of sale's customer lookup) and hands back the one picked, in dtResultado; an empty table when
    /// the cashier leaves without picking.
    /// </summary>
    public class frm_buscarcliente : Form
    {
        public DataTable dtResultado;

        private readonly FacturacionPV facturaPV;
        private readonly TextBox txtBuscar = new TextBox();
        private readonly DataGridView dgClientes = new DataGridView();
        private DataTable dtClientes;

        public frm_buscarcliente(string opcion, string numeroId, DataTable clientes, string ubicacionLogicaNegocios, object conexion,
            string ubicacionSistema, string usuario, string oficina)
        {
            facturaPV = new FacturacionPV(ubicacionLogicaNegocios, conexion);
            dtClientes = clientes;
            dtResultado = clientes.Clone();
            Text = "Buscar cliente";
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(640, 360);
            KeyPreview = true;
            txtBuscar.Dock = DockStyle.Top;
            txtBuscar.Text = numeroId;
            dgClientes.Dock = DockStyle.Fill;
            dgClientes.ReadOnly = true;
            dgClientes.AllowUserToAddRows = false;
            dgClientes.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dgClientes.DataSource = dtClientes;
            Controls.Add(dgClientes);
            Controls.Add(txtBuscar);
            txtBuscar.KeyDown += txtBuscar_KeyDown;
            dgClientes.KeyDown += (s, e) => { if (e.KeyCode == Keys.Enter) { e.Handled = true; Seleccionar(); } };
            dgClientes.CellDoubleClick += (s, e) => Seleccionar();
            KeyDown += (s, e) => { if (e.KeyCode == Keys.Escape) Close(); };
        }

        // Enter searches: digits as the start of an ID, anything else as part of the name.
        private void txtBuscar_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode != Keys.Enter)
                return;
            e.Handled = true;
            string texto = txtBuscar.Text.Trim();
            bool esNumero = texto.Length > 0;
            foreach (char c in texto)
                esNumero &= char.IsDigit(c);
            DataTable encontrados = esNumero ? facturaPV.ObtenerCliente("", texto, "") : facturaPV.ObtenerCliente("", "", texto);
            if (encontrados == null)
                return;
            dtClientes = encontrados;
            dtResultado = encontrados.Clone();
            dgClientes.DataSource = dtClientes;
            dgClientes.Focus();
        }

        private void Seleccionar()
        {
            if (dgClientes.CurrentRow == null || dgClientes.CurrentRow.Index >= dtClientes.Rows.Count)
                return;
            dtResultado = dtClientes.Clone();
            dtResultado.ImportRow(((DataRowView)dgClientes.CurrentRow.DataBoundItem).Row);
            Close();
        }
    }
}
