/*
 * Shows a picker dialog that fills a read-only grid with a DataTable fetched from the SOAP service
 * at url_WS and hands back the row the user chooses. Each subclass only adds its query fields,
 * runs its service call from its Load handler through Mostrar, and stores what Seleccion receives
 * in a public field that stays null when the dialog is cancelled. Callers set url_WS and the query
 * fields before the form is shown, then read that field after it closes.
 */
using System;
using System.Data;
using System.ServiceModel;
using System.Windows.Forms;
using App_WinDevProv.ws_ordenconsumo;

namespace App_WinDevProv
{
    /// <summary>
    /// What the two search dialogs share: the rows that the service at url_WS found, in a grid; a
    /// double click, Enter or Aceptar takes the current row (Seleccion), Escape or Cancelar closes
    /// without one.
    /// </summary>
    public class frm_Buscar : Form
    {
        /// <summary>
        /// Servicio reads this when Load fires, so it has to be set before the dialog is shown.
        /// </summary>
        public string url_WS = "";
        protected DataGridView dgResultados = new DataGridView();
        private Button btnAceptar = new Button();
        private Button btnCancelar = new Button();

        protected frm_Buscar(string titulo)
        {
            Text = titulo;
            ClientSize = new System.Drawing.Size(600, 360);
            StartPosition = FormStartPosition.CenterParent;
            // Lets the form's KeyDown handler see Enter and Escape even while the grid has focus.
            KeyPreview = true;
            dgResultados.SetBounds(10, 10, 580, 300);
            dgResultados.ReadOnly = true;
            dgResultados.AllowUserToAddRows = false;
            dgResultados.MultiSelect = false;
            dgResultados.RowHeadersVisible = false;
            dgResultados.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            // Header cells report RowIndex -1, so double-clicking a column header does not accept.
            dgResultados.CellDoubleClick += (s, e) => { if (e.RowIndex >= 0) Aceptar(); };
            btnAceptar.SetBounds(410, 320, 85, 30);
            btnAceptar.Text = "Aceptar";
            btnAceptar.Click += (s, e) => Aceptar();
            btnCancelar.SetBounds(505, 320, 85, 30);
            btnCancelar.Text = "Cancelar";
            btnCancelar.Click += (s, e) => Close();
            Controls.AddRange(new Control[] { dgResultados, btnAceptar, btnCancelar });
            KeyDown += (s, e) =>
            {
                if (e.KeyCode == Keys.Enter) { e.Handled = true; Aceptar(); }
                else if (e.KeyCode == Keys.Escape) Close();
            };
        }

        protected wsordenconsumoSoapClient Servicio()
        {
            // A new client is built on every call, and the large MaxReceivedMessageSize lets big
            // result tables through. Mostrar calls this inside its lambda, so a url_WS that
            // EndpointAddress rejects fails inside Mostrar's try and is shown there.
            return new wsordenconsumoSoapClient(new BasicHttpBinding { MaxReceivedMessageSize = int.MaxValue }, new EndpointAddress(url_WS));
        }

        /// <summary>Shows rows, or the service's error.</summary>
        protected void Mostrar(Func<DataTable> buscar)
        {
            try
            {
                // If this throws, the grid keeps whatever it was showing before.
                dgResultados.DataSource = buscar();
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, ex.Message, "Información", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        protected virtual void Seleccion(DataTable fila)
        {
        }

        private void Aceptar()
        {
            DataTable dt = dgResultados.DataSource as DataTable;
            if (dt == null || dgResultados.CurrentRow == null)
                return;
            // Clone copies only the columns and ImportRow adds a copy of the current row, so
            // Seleccion gets a one-row table with the grid's schema that is detached from the
            // grid's data.
            DataTable fila = dt.Clone();
            fila.ImportRow(((DataRowView)dgResultados.CurrentRow.DataBoundItem).Row);
            Seleccion(fila);
            // Seleccion runs before Close, so the subclass field is filled by the time ShowDialog
            // returns; Cancelar and Escape never reach it.
            Close();
        }
    }

    /// <summary>Picks a warehouse of the office OFICINA (or of every other office, "-oficina").</summary>
    public class frm_buscaroficina : frm_Buscar
    {
        public string OFICINA = "";
        public DataTable dtSelect = null;

        public frm_buscaroficina() : base("BUSCAR OFICINA")
        {
            Load += (s, e) => Mostrar(() => Servicio().ObtenerBodegas(OFICINA));
        }

        protected override void Seleccion(DataTable fila)
        {
            dtSelect = fila;
        }
    }

    /// <summary>Picks an article of the warehouse IDBODEGA by the code or description (TIPO) VALORBUSQUEDA.</summary>
    public class frm_BuscarArticulos : frm_Buscar
    {
        public string IDBODEGA = "", TIPO = "", VALORBUSQUEDA = "";
        public DataTable dtSelectArt = null;

        public frm_BuscarArticulos() : base("BUSCAR ARTICULOS")
        {
            Load += (s, e) => Mostrar(() => Servicio().ObtenerArticulos(IDBODEGA, TIPO, VALORBUSQUEDA));
        }

        protected override void Seleccion(DataTable fila)
        {
            dtSelectArt = fila;
        }
    }
}
