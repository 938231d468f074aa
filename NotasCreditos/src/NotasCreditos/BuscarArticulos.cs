/*
 * Lets the user search articles and pick one. The constructor keeps the kit flag. buscar fills the
 * grid from ADMRecepcion.SacarArticulos using the two boxes. elegir copies the current row's
 * codigo and descripcion into cod and descr and then closes. Enter in either box or the Buscar
 * button runs a search; a double click on a data row or Aceptar picks a row; Cancelar closes
 * without touching cod or descr.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using LogicaNegociosRecepcion;

namespace NotasCreditos
{
    /// <summary>
    /// Article search: by the start of the description and/or the code, only kits when kit is true.
    /// A double click or Aceptar picks the row: cod and descr hold it, and stay empty when the dialog
    /// is closed without a choice.
    /// </summary>
    public class BuscarArticulos : Form
    {
        public string cod = "";
        public string descr = "";
        /// <summary>
        /// Passed as the last argument of SacarArticulos on every search.
        /// </summary>
        private bool kit;
        private ADMRecepcion logica = new ADMRecepcion();
        private Label label1;
        private Label label2;
        private TextBox txtDescripcion;
        private TextBox txtCodigo;
        private Button btnBuscar;
        private DataGridView dgArticulos;
        private Button btnAceptar;
        private Button btnCancelar;

        public BuscarArticulos(bool kit)
        {
            InitializeComponent();
            this.kit = kit;
        }

        private void InitializeComponent()
        {
            this.label1 = new Label();
            this.label2 = new Label();
            this.txtDescripcion = new TextBox();
            this.txtCodigo = new TextBox();
            this.btnBuscar = new Button();
            this.dgArticulos = new DataGridView();
            this.btnAceptar = new Button();
            this.btnCancelar = new Button();
            this.label1.Location = new Point(12, 15);
            this.label1.Size = new Size(75, 14);
            this.label1.Text = "Descripción:";
            this.txtDescripcion.Location = new Point(90, 12);
            this.txtDescripcion.Name = "txtDescripcion";
            this.txtDescripcion.Size = new Size(300, 20);
            this.txtDescripcion.KeyDown += new KeyEventHandler(this.txt_KeyDown);
            this.label2.Location = new Point(12, 41);
            this.label2.Size = new Size(75, 14);
            this.label2.Text = "Código:";
            this.txtCodigo.Location = new Point(90, 38);
            this.txtCodigo.Name = "txtCodigo";
            this.txtCodigo.Size = new Size(120, 20);
            this.txtCodigo.KeyDown += new KeyEventHandler(this.txt_KeyDown);
            this.btnBuscar.Location = new Point(400, 10);
            this.btnBuscar.Name = "btnBuscar";
            this.btnBuscar.Size = new Size(80, 24);
            this.btnBuscar.Text = "Buscar";
            this.btnBuscar.Click += new EventHandler(this.btnBuscar_Click);
            this.dgArticulos.AllowUserToAddRows = false;
            this.dgArticulos.AllowUserToDeleteRows = false;
            this.dgArticulos.ReadOnly = true;
            this.dgArticulos.RowHeadersVisible = false;
            this.dgArticulos.MultiSelect = false;
            this.dgArticulos.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgArticulos.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.dgArticulos.Location = new Point(12, 66);
            this.dgArticulos.Name = "dgArticulos";
            this.dgArticulos.Size = new Size(468, 260);
            this.dgArticulos.CellDoubleClick += new DataGridViewCellEventHandler(this.dgArticulos_CellDoubleClick);
            this.btnAceptar.Location = new Point(314, 334);
            this.btnAceptar.Name = "btnAceptar";
            this.btnAceptar.Size = new Size(80, 24);
            this.btnAceptar.Text = "Aceptar";
            this.btnAceptar.Click += new EventHandler(this.btnAceptar_Click);
            this.btnCancelar.Location = new Point(400, 334);
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new Size(80, 24);
            this.btnCancelar.Text = "Cancelar";
            this.btnCancelar.Click += new EventHandler(this.btnCancelar_Click);
            this.ClientSize = new Size(492, 366);
            this.Controls.AddRange(new Control[] { this.label1, this.txtDescripcion, this.label2, this.txtCodigo, this.btnBuscar,
                this.dgArticulos, this.btnAceptar, this.btnCancelar });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "BuscarArticulos";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Buscar Artículos";
        }

        private void buscar()
        {
            // Both terms are trimmed and each single quote is doubled (O'Neil becomes O''Neil) so
            // the text fits a quoted literal; each search replaces the grid's previous table.
            dgArticulos.DataSource = logica.SacarArticulos(txtDescripcion.Text.Trim().Replace("'", "''"), txtCodigo.Text.Trim().Replace("'", "''"), "", "", kit);
        }

        private void elegir()
        {
            // With no current row (no search yet or an empty result) nothing is picked and the
            // dialog stays open.
            if (dgArticulos.CurrentRow == null)
                return;
            // SacarArticulos must return the columns codigo and descripcion, because the cells are
            // read by those names.
            cod = dgArticulos.CurrentRow.Cells["codigo"].Value.ToString().Trim();
            descr = dgArticulos.CurrentRow.Cells["descripcion"].Value.ToString().Trim();
            Close();
        }

        private void txt_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
                buscar();
        }

        private void btnBuscar_Click(object sender, EventArgs e)
        {
            buscar();
        }

        private void dgArticulos_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // RowIndex is -1 on the column header, so a double click there picks nothing.
            if (e.RowIndex != -1)
                elegir();
        }

        private void btnAceptar_Click(object sender, EventArgs e)
        {
            elegir();
        }

        private void btnCancelar_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
