/*
 * Binds the grid to the DefaultView of the doctors table it is given, so typing in txtbusqueda
 * narrows the rows through RowFilter without removing any. Enter or double-click copies the view
 * row under the cursor into a fresh clone in dtResultado and closes. Escape leaves dtResultado as
 * an empty clone. The connection, system, user and office arguments are not read here.
 */
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace Generales
{
    /// <summary>
    /// The doctor chooser of the prescription screen: lists the doctors it is handed, narrowed by the name typed
    /// in txtbusqueda, and hands back the one picked (dtResultado, one row), or an empty table.
    /// </summary>
    public class frmBuscarMedico : Form
    {
        public TextBox txtbusqueda = new TextBox();
        public DataTable dtResultado;

        private readonly DataGridView dgMedicos = new DataGridView();
        private readonly DataTable dtMedicos;

        public frmBuscarMedico(string ubicacionLogicaNegocios, object conexion, string ubicacionSistema, string usuario, string oficina, DataTable medicos)
        {
            // A null list becomes an empty table, so the clone, the binding and Seleccionar still
            // work.
            dtMedicos = medicos ?? new DataTable("dtDatos");
            dtResultado = dtMedicos.Clone();
            Text = "Buscar médico";
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(640, 360);
            KeyPreview = true;
            txtbusqueda.Dock = DockStyle.Top;
            dgMedicos.Dock = DockStyle.Fill;
            dgMedicos.ReadOnly = true;
            dgMedicos.AllowUserToAddRows = false;
            dgMedicos.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dgMedicos.DataSource = dtMedicos.DefaultView;
            Controls.Add(dgMedicos);
            Controls.Add(txtbusqueda);
            txtbusqueda.TextChanged += (s, e) =>
            {
                // The filter is only set when med_nombres exists. Quotes are doubled and [, % and
                // * are bracketed, so typed text matches literally: "50%" gives med_nombres like
                // '%50[%]%'.
                if (dtMedicos.Columns.Contains("med_nombres"))
                    dtMedicos.DefaultView.RowFilter = "med_nombres like '%" + txtbusqueda.Text.Replace("'", "''").Replace("[", "[[]").Replace("%", "[%]").Replace("*", "[*]") + "%'";
            };
            dgMedicos.KeyDown += (s, e) => { if (e.KeyCode == Keys.Enter) { e.Handled = true; Seleccionar(); } };
            dgMedicos.CellDoubleClick += (s, e) => Seleccionar();
            KeyDown += (s, e) => { if (e.KeyCode == Keys.Escape) Close(); };
        }

        private void Seleccionar()
        {
            if (dgMedicos.CurrentRow == null || dgMedicos.CurrentRow.Index >= dtMedicos.DefaultView.Count)
                return;
            dtResultado = dtMedicos.Clone();
            // The index is read through DefaultView, the filtered order the grid shows, so after
            // filtering, row 0 is the first match and not the first doctor in dtMedicos.
            dtResultado.ImportRow(dtMedicos.DefaultView[dgMedicos.CurrentRow.Index].Row);
            Close();
        }
    }
}
