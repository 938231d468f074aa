using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace MedicacionFrecuente.Ecard
{
    /// <summary>
    /// A laboratory programme's redemption: the cashier ticks, in dtCanje (the articles in stock, with a "selected"
    /// column), the ones the customer takes; on accept codigosN holds their codes as a quoted IN list ('a','b'),
    /// empty when none is ticked.
    /// </summary>
    public class frm_cangenovartis : Form
    {
        public DataTable dtCanje;
        public string codigosN = "";

        private readonly DataGridView dgCanje = new DataGridView();

        public frm_cangenovartis()
        {
            Text = "Canje de productos";
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(600, 300);
            dgCanje.Dock = DockStyle.Fill;
            dgCanje.AllowUserToAddRows = false;
            Button btnAceptar = new Button { Text = "Aceptar", Dock = DockStyle.Bottom };
            btnAceptar.Click += (s, e) => Aceptar();
            Controls.Add(dgCanje);
            Controls.Add(btnAceptar);
            Load += (s, e) => dgCanje.DataSource = dtCanje;
        }

        private void Aceptar()
        {
            dgCanje.EndEdit();
            codigosN = "";
            foreach (DataRow fila in dtCanje.Rows)
                if (fila["selected"] is bool && (bool)fila["selected"])
                    codigosN += (codigosN == "" ? "" : ",") + "'" + fila["codigo"].ToString().Replace("'", "''") + "'";
            Close();
        }
    }
}
