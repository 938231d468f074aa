/*
 * Builds the customer card in code. The constructor looks the ID up through Buscar; an existing
 * customer opened without editing is handed straight back with muestra_formulario false, and in
 * edit mode the chosen address's row fills the boxes. Grabar checks the boxes and builds
 * tbl_clientes and tbl_direcciones. A new customer gets the facade's empty schemas with defaults;
 * an update gets single accepted copies of the existing row. Grabar saves both with GrabarCliente
 * and reloads the customer into dtResultado. Disponer, shared with CrearDireccion, lays out the
 * boxes and the F5 and Escape keys.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using LogicaNegociosPV.Proxy;

namespace modClientes
{
    /// <summary>
    /// The customer's card: with an ID that no customer has, the cashier enters the new customer (name, address,
    /// phones, e-mail, place of reference), which is saved with its first address; with editar "S" and an address,
    /// the customer's data and that address are corrected. dtResultado hands back the customer as the point of
    /// sale's customer lookup gives it (null when the cashier leaves without saving). muestra_formulario is false
    /// when the ID already belongs to a customer: dtResultado holds it and there is nothing to enter.
    /// esCedula "S" (or "cedula") makes the new customer's ID a cédula (C); else a RUC (R, 13 digits) or a passport (P).
    /// </summary>
    public class frm_clientes : Form
    {
        /// <summary>
        /// The constructor sets it false when the customer exists and editar is not "S".
        /// </summary>
        public bool muestra_formulario = true;
        public DataTable dtResultado;
        /// <summary>
        /// Copied into the facade in Grabar just before saving, together with sd_ipServidorFarma.
        /// </summary>
        public bool sd_esPedido;
        public string sd_ipServidorFarma = "";

        private readonly FacturacionPV facturaPV;
        private readonly string numeroId, tipoId, idDireccion, usuario;
        /// <summary>
        /// The row of the edited address; when it is null Grabar builds a new customer from
        /// defaults instead of a copy.
        /// </summary>
        private readonly DataRow existente;
        private readonly TextBox txtNombre = new TextBox(), txtDireccion = new TextBox(), txtTelefono1 = new TextBox(),
            txtTelefono2 = new TextBox(), txtCorreo = new TextBox(), txtReferencia = new TextBox();

        /// <summary>
        /// Shorthand for the non-edit case: editar is "N" and no address is given.
        /// </summary>
        public frm_clientes(string numeroId, string esCedula, string ubicacionLogicaNegocios, object conexion, string usuario, string oficina)
            : this(numeroId, esCedula, "N", "", ubicacionLogicaNegocios, conexion, usuario, oficina)
        {
        }

        public frm_clientes(string numeroId, string esCedula, string editar, string idDireccion, string ubicacionLogicaNegocios, object conexion, string usuario, string oficina)
        {
            facturaPV = new FacturacionPV(ubicacionLogicaNegocios, conexion);
            // The ID is trimmed so that the lookup filter and the length test see it without
            // spaces.
            this.numeroId = numeroId.Trim();
            this.idDireccion = idDireccion;
            this.usuario = usuario;
            DataTable clientes = Buscar();
            // With editar "S" the form is built even when the customer exists.
            if (clientes.Rows.Count > 0 && editar != "S")
            {
                dtResultado = clientes;
                muestra_formulario = false;
            }
            // An empty filter returns every row; a given idDireccion must be numeric, so "3"
            // filters id_direccion = 3.
            DataRow[] filas = clientes.Select(idDireccion == "" ? "" : "id_direccion = " + Convert.ToInt32(idDireccion));
            // When editing finds no such address, or no customer at all, existente stays null and
            // the form saves a new customer.
            existente = editar == "S" && filas.Length > 0 ? filas[0] : null;
            // With no row and esCedula "N", a 13-character ID gives R and a 10-character one gives
            // P.
            tipoId = existente != null ? existente["tipo_idcliente"].ToString()
                : esCedula == "S" || esCedula == "cedula" ? "C" : this.numeroId.Length == 13 ? "R" : "P";

            Text = existente != null ? "Actualizar cliente " + this.numeroId : "Nuevo cliente " + this.numeroId;
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(460, 250);
            Disponer(this, new[] { "Nombre o razón social", "Dirección", "Teléfono 1", "Teléfono 2", "Correo electrónico", "Lugar de referencia" },
                new[] { txtNombre, txtDireccion, txtTelefono1, txtTelefono2, txtCorreo, txtReferencia }, Grabar);
            if (existente != null)
            {
                // A null cli_id_lugar_referencia shows as an empty box, because DBNull converts to
                // an empty string.
                txtNombre.Text = existente["nombre_razon"].ToString();
                txtDireccion.Text = existente["direccion"].ToString();
                txtTelefono1.Text = existente["num_fono1"].ToString();
                txtTelefono2.Text = existente["num_fono2"].ToString();
                txtCorreo.Text = existente["email"].ToString();
                txtReferencia.Text = existente["cli_id_lugar_referencia"].ToString();
            }
        }

        /// <summary>The boxes under their labels, a Grabar (F5) button, F5 to save and Escape to leave (also CrearDireccion's).</summary>
        internal static void Disponer(Form formulario, string[] etiquetas, TextBox[] cajas, Action grabar)
        {
            // KeyPreview makes F5 and Escape work whichever box has focus.
            formulario.KeyPreview = true;
            TableLayoutPanel tabla = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2 };
            // The first column is 150 pixels wide for the labels; the second takes the remaining
            // width.
            tabla.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 150));
            tabla.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
            // etiquetas must have at least as many entries as cajas; label and box i both go to
            // row i.
            for (int i = 0; i < cajas.Length; i++)
            {
                cajas[i].Dock = DockStyle.Fill;
                tabla.Controls.Add(new Label { Text = etiquetas[i], AutoSize = true }, 0, i);
                tabla.Controls.Add(cajas[i], 1, i);
            }
            Button btnGrabar = new Button { Text = "Grabar (F5)", Dock = DockStyle.Bottom };
            btnGrabar.Click += (s, e) => grabar();
            // The table is added before the Bottom button, so the button docks first and the table
            // fills the space above it.
            formulario.Controls.Add(tabla);
            formulario.Controls.Add(btnGrabar);
            formulario.KeyDown += (s, e) =>
            {
                if (e.KeyCode == Keys.F5) grabar();
                else if (e.KeyCode == Keys.Escape) formulario.Close();
            };
        }

        /// <summary>Marks the boxes whose data clsValidarClientes found wrong.</summary>
        public void pintarCajasConProblemas(bool direccion, bool telefono1, bool telefono2, bool provincia, bool correo)
        {
            txtDireccion.BackColor = direccion ? Color.MistyRose : SystemColors.Window;
            txtTelefono1.BackColor = telefono1 ? Color.MistyRose : SystemColors.Window;
            txtTelefono2.BackColor = telefono2 ? Color.MistyRose : SystemColors.Window;
            // The place-of-reference box is marked by the provincia flag.
            txtReferencia.BackColor = provincia ? Color.MistyRose : SystemColors.Window;
            txtCorreo.BackColor = correo ? Color.MistyRose : SystemColors.Window;
        }

        /// <summary>The customer with exactly this ID, one row per address (empty when there is none).</summary>
        private DataTable Buscar()
        {
            // Only the second argument, the ID, is given.
            DataTable clientes = facturaPV.ObtenerCliente("", numeroId, "");
            // The lookup answers "not found" (or its error) with a table that has the column idError.
            if (clientes == null || !clientes.Columns.Contains("numero_idcliente") || clientes.Columns.Contains("idError"))
                return new DataTable("dtDatos");
            // Quotes are doubled to fit the RowFilter literal; ToTable copies the matching rows,
            // one per address.
            clientes.DefaultView.RowFilter = "numero_idcliente = '" + numeroId.Replace("'", "''") + "'";
            return clientes.DefaultView.ToTable();
        }

        private void Grabar()
        {
            clsValidarClientes validar = new clsValidarClientes();
            // Unlike CrearDireccion, e-mail and place of reference are checked as well.
            bool correctos = validar.VerificarDatos(txtDireccion.Text, txtTelefono1.Text, txtTelefono2.Text, txtCorreo.Text, txtReferencia.Text, "N", 1);
            int referencia = 0;
            // A blank name, a failed check, or a reference that is not an integer stops the save;
            // referencia stays 0 when blank or unparsable.
            if (txtNombre.Text.Trim() == "" || !correctos || (txtReferencia.Text.Trim() != "" && !int.TryParse(txtReferencia.Text.Trim(), out referencia)))
            {
                // The reference box is marked when it holds text that gave 0, for example "abc" or
                // "0".
                pintarCajasConProblemas(validar.txtdireccion, validar.txttelefono1, validar.txttelefono2, txtReferencia.Text.Trim() != "" && referencia == 0, validar.txtcorreo);
                MessageBox.Show("Revise los datos del cliente.", "INFORMACIÓN!!!", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            facturaPV.SD_esPedido = sd_esPedido;
            facturaPV.sd_ipServidorF = sd_ipServidorFarma;
            DataTable cliente, direccion;
            if (existente == null)
            {
                cliente = facturaPV.SchemaClientes();
                direccion = facturaPV.SchemaDirecciones();
                // The new row's company comes from the first row of tbl_ambiente, or is null when
                // that table is empty.
                DataTable ambiente = facturaPV.EjecutarConsulta("select compania from tbl_ambiente");
                cliente.Rows.Add(cliente.NewRow());
                cliente.Rows[0]["compania"] = ambiente.Rows.Count > 0 ? ambiente.Rows[0]["compania"] : DBNull.Value;
                // A new customer gets fixed defaults for type, status, employee flag and
                // validation state.
                cliente.Rows[0]["tipo_cliente"] = "1";
                cliente.Rows[0]["estatus"] = 1;
                cliente.Rows[0]["esempleado"] = "N";
                cliente.Rows[0]["cve_id_estado_validacion"] = 1;
                direccion.Rows.Add(direccion.NewRow());
                // A new customer always starts with address 1.
                direccion.Rows[0]["id_direccion"] = 1;
            }
            else
            {
                // The customer table has two key columns and the address table three.
                cliente = Tabla(new[] { "tipo_idcliente", "numero_idcliente", "nombre_razon", "email", "cli_id_lugar_referencia" }, 2);
                direccion = Tabla(new[] { "tipo_idcliente", "numero_idcliente", "id_direccion", "direccion", "num_fono1", "num_fono2" }, 3);
            }
            cliente.TableName = "tbl_clientes";
            direccion.TableName = "tbl_direcciones";
            // Chained assignments write the same type and ID to both rows.
            cliente.Rows[0]["tipo_idcliente"] = direccion.Rows[0]["tipo_idcliente"] = tipoId;
            cliente.Rows[0]["numero_idcliente"] = direccion.Rows[0]["numero_idcliente"] = numeroId;
            cliente.Rows[0]["nombre_razon"] = txtNombre.Text.Trim().ToUpper();
            cliente.Rows[0]["email"] = txtCorreo.Text.Trim();
            // A blank reference is stored as DBNull; otherwise the parsed integer is stored.
            cliente.Rows[0]["cli_id_lugar_referencia"] = txtReferencia.Text.Trim() == "" ? (object)DBNull.Value : referencia;
            direccion.Rows[0]["direccion"] = txtDireccion.Text.Trim().ToUpper();
            direccion.Rows[0]["num_fono1"] = txtTelefono1.Text.Trim();
            direccion.Rows[0]["num_fono2"] = txtTelefono2.Text.Trim();
            // Any answer other than "OK" is shown as an error and the form stays open with its
            // data.
            string resultado = facturaPV.GrabarCliente(cliente, direccion);
            if (resultado != "OK")
            {
                MessageBox.Show(resultado, "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // Reloads from the lookup, so dtResultado has the lookup's columns rather than those
            // of the tables just saved.
            dtResultado = Buscar();
            if (existente != null)
            {
                // On an update only the edited address's row is kept.
                dtResultado.DefaultView.RowFilter = "id_direccion = " + Convert.ToInt32(idDireccion);
                dtResultado = dtResultado.DefaultView.ToTable();
            }
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>The existing customer's row in the given columns, saved as it is, so that only what changes is updated.</summary>
        private DataTable Tabla(string[] columnas, int claves)
        {
            // Column types are copied from the existing row's table, and the first claves columns
            // form the primary key.
            DataTable tabla = new DataTable();
            DataColumn[] clave = new DataColumn[claves];
            for (int i = 0; i < columnas.Length; i++)
            {
                DataColumn columna = tabla.Columns.Add(columnas[i], existente.Table.Columns[columnas[i]].DataType);
                if (i < claves)
                    clave[i] = columna;
            }
            tabla.PrimaryKey = clave;
            DataRow fila = tabla.NewRow();
            foreach (string columna in columnas)
                fila[columna] = existente[columna];
            tabla.Rows.Add(fila);
            // AcceptChanges marks the row Unchanged, so the assignments in Grabar turn it Modified
            // while its original values are kept.
            tabla.AcceptChanges();
            return tabla;
        }
    }
}
