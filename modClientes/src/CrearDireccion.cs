/*
 * Edits one customer address on a form laid out by frm_clientes.Disponer. Grabar checks the
 * address and phones with clsValidarClientes and marks the wrong boxes. Otherwise it builds a
 * one-row tbl_direcciones table and passes it, with an empty tbl_clientes table, to the facade's
 * GrabarCliente. On "OK" the form closes with DialogResult.OK; any other answer is shown and the
 * form stays open.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using LogicaNegociosPV.Proxy;

namespace modClientes
{
    /// <summary>
    /// A customer's address: the one named by idDireccion is filled in (the point of sale asks for it when it is
    /// empty), or, when the customer has none, the first one is added. Saved with the customer through the point
    /// of sale's facade; sd_es_pedido and sd_ip_farmacia send it to the pharmacy of a home-delivery order.
    /// </summary>
    public class CrearDireccion : Form
    {
        public bool sd_es_pedido;
        public string sd_ip_farmacia = "";

        private readonly FacturacionPV facturaPV;
        /// <summary>
        /// idDireccion is empty for a first address, or the number of the address to update.
        /// </summary>
        private readonly string numeroId, tipoId, idDireccion;
        private readonly TextBox txtDireccion = new TextBox(), txtTelefono1 = new TextBox(), txtTelefono2 = new TextBox();

        public CrearDireccion(string numeroId, string nombre, string tipoId, string desdeFacturacion, string idDireccion, string ubicacionLogicaNegocios,
            object conexion, string ubicacionSistema, string usuario, string oficina)
        {
            facturaPV = new FacturacionPV(ubicacionLogicaNegocios, conexion);
            this.numeroId = numeroId;
            this.tipoId = tipoId;
            this.idDireccion = idDireccion;
            Text = "Dirección de " + nombre;
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(460, 140);
            // Disponer places the three boxes and binds the button and F5 to Grabar and Escape to
            // Close.
            frm_clientes.Disponer(this, new[] { "Dirección", "Teléfono 1", "Teléfono 2" }, new[] { txtDireccion, txtTelefono1, txtTelefono2 }, Grabar);
        }

        private void Grabar()
        {
            clsValidarClientes validar = new clsValidarClientes();
            // E-mail and place of reference are passed empty, so only the address and phones are
            // checked here.
            if (!validar.VerificarDatos(txtDireccion.Text, txtTelefono1.Text, txtTelefono2.Text, "", "", "N", 1))
            {
                // Each box turns MistyRose when its check failed and goes back to the window color
                // otherwise.
                txtDireccion.BackColor = validar.txtdireccion ? Color.MistyRose : SystemColors.Window;
                txtTelefono1.BackColor = validar.txttelefono1 ? Color.MistyRose : SystemColors.Window;
                txtTelefono2.BackColor = validar.txttelefono2 ? Color.MistyRose : SystemColors.Window;
                MessageBox.Show("Revise la dirección y los teléfonos.", "INFORMACIÓN!!!", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            // Copied to the facade just before saving, so values set after construction still
            // count.
            facturaPV.SD_esPedido = sd_es_pedido;
            facturaPV.sd_ipServidorF = sd_ip_farmacia;
            DataTable direccion = new DataTable("tbl_direcciones");
            foreach (string columna in new[] { "tipo_idcliente", "numero_idcliente", "id_direccion", "direccion", "num_fono1", "num_fono2" })
                direccion.Columns.Add(columna, columna == "id_direccion" ? typeof(int) : typeof(string));
            // The key is the customer type, the customer number and the address number, the same
            // three columns frm_clientes uses for addresses.
            direccion.PrimaryKey = new[] { direccion.Columns[0], direccion.Columns[1], direccion.Columns[2] };
            DataRow fila = direccion.NewRow();
            fila["tipo_idcliente"] = tipoId;
            fila["numero_idcliente"] = numeroId;
            // A blank id becomes address 1; any other value must be numeric, so "2" gives 2.
            fila["id_direccion"] = idDireccion == "" ? 1 : Convert.ToInt32(idDireccion);
            direccion.Rows.Add(fila);
            // For an existing address the row is accepted holding only its key, so the fields set
            // next leave it Modified; a new address stays Added.
            if (idDireccion != "")
                direccion.AcceptChanges();
            fila["direccion"] = txtDireccion.Text.Trim().ToUpper();
            fila["num_fono1"] = txtTelefono1.Text.Trim();
            fila["num_fono2"] = txtTelefono2.Text.Trim();
            // The customer table has neither columns nor rows, so only the address table carries
            // data.
            string resultado = facturaPV.GrabarCliente(new DataTable("tbl_clientes"), direccion);
            if (resultado != "OK")
            {
                MessageBox.Show(resultado, "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // DialogResult OK tells the caller the address was saved.
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
