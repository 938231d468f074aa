using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace PuntoVenta.Controles
{
    /// <summary>
    /// Drop-down list with a check on each row. Datos is the table and CodigoNombre its code and name
    /// columns; the button opens dgDatos (a check column and the name column) under the box. The box
    /// shows the checked names, or Texto while none is checked; DatosSelect holds the checked rows.
    /// </summary>
    public class ctrComboBox : UserControl
    {
        public DataGridView dgDatos;
        private TextBox txtTexto;
        private Button btnLista;
        private DataTable datos;
        private DataTable lista;
        private object[] codigoNombre;
        private string texto = "";

        public ctrComboBox()
        {
            this.txtTexto = new TextBox();
            this.txtTexto.ReadOnly = true;
            this.txtTexto.Dock = DockStyle.Fill;
            this.btnLista = new Button();
            this.btnLista.Text = "v";
            this.btnLista.Width = 20;
            this.btnLista.Dock = DockStyle.Right;
            this.btnLista.Click += new EventHandler(this.btnLista_Click);
            this.dgDatos = new DataGridView();
            this.dgDatos.Visible = false;
            this.dgDatos.AutoGenerateColumns = false;
            this.dgDatos.AllowUserToAddRows = false;
            this.dgDatos.AllowUserToDeleteRows = false;
            this.dgDatos.RowHeadersVisible = false;
            this.dgDatos.ColumnHeadersVisible = false;
            this.dgDatos.BorderStyle = BorderStyle.FixedSingle;
            DataGridViewCheckBoxColumn sel = new DataGridViewCheckBoxColumn();
            sel.Name = "sel";
            sel.DataPropertyName = "sel";
            sel.Width = 30;
            DataGridViewTextBoxColumn nombre = new DataGridViewTextBoxColumn();
            nombre.Name = "nombre";
            nombre.ReadOnly = true;
            this.dgDatos.Columns.AddRange(new DataGridViewColumn[] { sel, nombre });
            this.dgDatos.CurrentCellDirtyStateChanged += new EventHandler(this.dgDatos_CurrentCellDirtyStateChanged);
            this.dgDatos.CellValueChanged += new DataGridViewCellEventHandler(this.dgDatos_CellValueChanged);
            this.Controls.Add(this.txtTexto);
            this.Controls.Add(this.btnLista);
            this.Size = new Size(150, 21);
        }

        /// <summary>The text shown while no row is checked.</summary>
        public string Texto
        {
            get { return texto; }
            set { texto = value; mostrar(); }
        }

        public DataTable Datos
        {
            get { return datos; }
            set { datos = value; enlazar(); }
        }

        /// <summary>The code column and the name column of Datos.</summary>
        public object[] CodigoNombre
        {
            get { return codigoNombre; }
            set { codigoNombre = value; enlazar(); }
        }

        /// <summary>The checked rows of Datos (an empty table when none is checked).</summary>
        public DataTable DatosSelect
        {
            get
            {
                if (lista == null)
                    return datos == null ? null : datos.Clone();
                DataTable marcados = lista.Clone();
                foreach (DataRow row in lista.Rows)
                    if (true.Equals(row["sel"]))
                        marcados.Rows.Add(row.ItemArray);
                return marcados;
            }
        }

        private void enlazar()
        {
            if (datos == null || codigoNombre == null)
                return;
            lista = datos.Copy();
            DataColumn sel = lista.Columns.Add("sel", typeof(bool));
            foreach (DataRow row in lista.Rows)
                row[sel] = false;
            dgDatos.Columns[1].DataPropertyName = codigoNombre[1].ToString();
            dgDatos.DataSource = lista;
            mostrar();
        }

        private void mostrar()
        {
            string nombres = "";
            DataTable marcados = DatosSelect;
            if (marcados != null && codigoNombre != null)
                foreach (DataRow row in marcados.Rows)
                    nombres += (nombres.Equals("") ? "" : ", ") + row[codigoNombre[1].ToString()].ToString().Trim();
            txtTexto.Text = nombres.Equals("") ? texto : nombres;
        }

        private void btnLista_Click(object sender, EventArgs e)
        {
            Form form = this.FindForm();
            if (form == null)
                return;
            if (dgDatos.Parent == null)
                form.Controls.Add(dgDatos);
            dgDatos.Location = form.PointToClient(this.PointToScreen(new Point(0, this.Height)));
            dgDatos.Visible = !dgDatos.Visible;
            dgDatos.BringToFront();
        }

        private void dgDatos_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            // A check is kept as soon as it is clicked, not when the cell is left.
            if (dgDatos.IsCurrentCellDirty)
                dgDatos.CommitEdit(DataGridViewDataErrorContexts.Commit);
        }

        private void dgDatos_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            mostrar();
        }
    }
}
