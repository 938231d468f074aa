/*
 * Captures barcodes for one transferred article. Setting Articulos stores the lines, creates an
 * empty table with their columns for the scanned rows, and sums cantidad_trans into the number of
 * codes expected. Each Enter checks the code against that limit, the codes already read and the
 * history table. An accepted code adds a copy of the first article line carrying that code.
 * Articulos must be set, with at least one line, before any code is entered.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace RecepcionTraspasos
{
    /// <summary>
    /// Asks for the barcode of each unit of a rental article that arrives in a transfer (Articulos:
    /// its lines, with cantidad_trans units). A code already registered for the article
    /// (dtCodigoBarraHisstorico, PV_SERVICIOS_COD_BARRA) or already scanned is refused. Aceptar hands
    /// back one row per code in dtServicios (the columns of Articulos); Cancelar hands back none.
    /// </summary>
    public class frmServicios : Form
    {
        private DataTable articulos;
        /// <summary>
        /// Has the same columns as the article lines, plus one row per accepted code; this very
        /// table becomes dtServicios on Aceptar.
        /// </summary>
        private DataTable leidos;
        /// <summary>
        /// Sum of cantidad_trans over all lines; for example, lines of 2 and 3 give 5 codes to
        /// read.
        /// </summary>
        private int total;
        private Label lblArticulo = new Label();
        private Label lblCantidad = new Label();
        private TextBox txtCodigoBarra = new TextBox();
        private ListBox lbxCodigos = new ListBox();
        private Button btnAceptar = new Button();
        private Button btnCancelar = new Button();

        /// <summary>
        /// When null, only repeats within this session are refused; its rows need the columns
        /// codigo_producto and codigo_barra_detalle.
        /// </summary>
        public DataTable dtCodigoBarraHisstorico { private get; set; }

        public DataTable Articulos
        {
            set
            {
                articulos = value;
                // Clone copies the columns without rows; the lines must carry a
                // codigo_barra_detalle column, because each scanned code is written there.
                leidos = value.Clone();
                total = 0;
                foreach (DataRow fila in value.Rows)
                    total += Convert.ToInt32(fila["cantidad_trans"]);
                if (value.Rows.Count > 0)
                    lblArticulo.Text = value.Rows[0]["codigo_producto"] + " - " + value.Rows[0]["descripcion"];
                // Shows "0 de 5" before any code has been read.
                Contar();
            }
        }

        public DataTable dtServicios { get; private set; }

        public frmServicios()
        {
            Text = "CÓDIGOS DE BARRA DE ARTÍCULOS DE ALQUILER";
            ClientSize = new Size(420, 300);
            StartPosition = FormStartPosition.CenterParent;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            lblArticulo.SetBounds(10, 10, 400, 20);
            lblCantidad.SetBounds(10, 35, 400, 20);
            txtCodigoBarra.SetBounds(10, 60, 400, 20);
            txtCodigoBarra.KeyPress += txtCodigoBarra_KeyPress;
            lbxCodigos.SetBounds(10, 90, 400, 160);
            btnAceptar.SetBounds(230, 260, 85, 30);
            btnAceptar.Text = "Aceptar";
            // Hands back the filled table itself, not a copy; Cancelar never sets dtServicios, so
            // it stays null.
            btnAceptar.Click += (s, e) => { dtServicios = leidos; Close(); };
            btnCancelar.SetBounds(325, 260, 85, 30);
            btnCancelar.Text = "Cancelar";
            btnCancelar.Click += (s, e) => Close();
            Controls.AddRange(new Control[] { lblArticulo, lblCantidad, txtCodigoBarra, lbxCodigos, btnAceptar, btnCancelar });
        }

        private void Contar()
        {
            lblCantidad.Text = leidos.Rows.Count + " de " + total;
        }

        private void txtCodigoBarra_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Only Enter with a non-blank box acts; any other key goes to the box as usual.
            if (e.KeyChar != '\r' || txtCodigoBarra.Text.Trim().Equals(""))
                return;
            string codigo = txtCodigoBarra.Text.Trim();
            // Every code is attached to the first line, however many lines there are.
            DataRow articulo = articulos.Rows[0];
            // The box is cleared before the checks, so the next scan starts empty whether this
            // code is accepted or refused.
            txtCodigoBarra.Clear();
            // The checks run in order: first the limit, then a code already read in this session,
            // then the history for the same product code, with quotes doubled in both Select
            // filters.
            if (leidos.Rows.Count >= total)
                MessageBox.Show(this, "Ya se leyeron los " + total + " códigos del artículo.", "Información", MessageBoxButtons.OK, MessageBoxIcon.Information);
            else if (leidos.Select("codigo_barra_detalle = '" + codigo.Replace("'", "''") + "'").Length > 0
                || (dtCodigoBarraHisstorico != null && dtCodigoBarraHisstorico.Select("codigo_producto = '" + articulo["codigo_producto"].ToString().Replace("'", "''")
                    + "' and codigo_barra_detalle = '" + codigo.Replace("'", "''") + "'").Length > 0))
                MessageBox.Show(this, "El código de barra " + codigo + " ya está registrado.", "Información", MessageBoxButtons.OK, MessageBoxIcon.Information);
            else
            {
                DataRow fila = leidos.NewRow();
                // ItemArray copies every column of the first line; codigo_barra_detalle is then
                // overwritten with the scanned code.
                fila.ItemArray = articulo.ItemArray;
                fila["codigo_barra_detalle"] = codigo;
                leidos.Rows.Add(fila);
                lbxCodigos.Items.Add(codigo);
                // Refreshes the count, for example to "3 de 5".
                Contar();
            }
        }
    }
}
