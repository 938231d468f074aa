using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace InvInicialPDA
{
    /// <summary>
    /// One zone of the request in frm_zona, under its headers: a line per category and subcategory,
    /// the zone code, and the select button marked 'O', or 'X' when the user has a box open there.
    /// The button opens the zone's boxes.
    /// </summary>
    public class ctr_zonasel : UserControl
    {
        private const int alto = 24;
        private Button btnSel;
        public DataTable info;

        /// <summary>
        /// info holds the zone's rows of frm_zona's query: categoria, subcategoria, the zonas
        /// columns (cod_zona, descripcion) and sel.
        /// </summary>
        public ctr_zonasel(DataTable info)
        {
            this.info = info;
            this.BackColor = SystemColors.Window;
            int y = 0;
            foreach (DataRow row in info.Rows)
            {
                this.Controls.Add(celda(row["categoria"].ToString(), 0, y, 131, alto));
                this.Controls.Add(celda(row["subcategoria"].ToString(), 130, y, 33, alto));
                y += alto;
            }
            Label lblZona = celda(info.Rows[0]["cod_zona"].ToString(), 162, 0, 38, y);
            lblZona.TextAlign = ContentAlignment.MiddleRight;
            this.Controls.Add(lblZona);
            this.btnSel = new Button();
            this.btnSel.Name = "btnSel";
            this.btnSel.Text = info.Rows[0]["sel"].ToString();
            this.btnSel.Location = new Point(203, (y - alto) / 2);
            this.btnSel.Size = new Size(28, alto);
            this.btnSel.Click += new EventHandler(this.btnSel_Click);
            this.Controls.Add(this.btnSel);
            this.Size = new Size(233, y);
        }

        private Label celda(string texto, int x, int y, int ancho, int altura)
        {
            Label lbl = new Label();
            lbl.Text = texto;
            lbl.BorderStyle = BorderStyle.FixedSingle;
            lbl.Location = new Point(x, y);
            lbl.Size = new Size(ancho, altura);
            return lbl;
        }

        private void btnSel_Click(object sender, EventArgs e)
        {
            DataRow row = info.Rows[0];
            frm_cajaszonas cajas = new frm_cajaszonas(row["descripcion"].ToString(), Convert.ToInt32(row["cod_zona"]), row["subcategoria"].ToString());
            cajas.ShowDialog();
        }
    }
}
