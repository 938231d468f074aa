/*
 * Reads this user's lines of one zone and box for the current request and count from parametros,
 * and shows code and quantity. Grabar validates the input and finds the line by its six-column
 * key. It copies that line, or builds a new one on the first count, into a one-row table, sets
 * cantidad and contado 'S', and saves through guardarbloqueo as an update or insert. It then
 * reloads. Cerrar Caja writes estado 'Cerrada' to the box's cajas_zonas row and sets the public
 * cerrada only when that write returns "OK".
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using LogicaConeccion;

namespace InvInicialPDA
{
    /// <summary>
    /// The count of one box: each article code with its quantity goes into the user's lines of the
    /// box for the current count (solicitud_articulo_usuario, contado 'S'). On the first count any
    /// article may be added; from the second on only the lines already assigned are recounted.
    /// "Cerrar Caja" closes the box in cajas_zonas and sets cerrada.
    /// </summary>
    public class frm_ingresoProdCaja : Form
    {
        private Label lblCaja;
        private Label lblSubcategoria;
        private Label label1;
        private Label label2;
        private TextBox txtCodigo;
        private TextBox txtCantidad;
        private Button btnGrabar;
        private DataGridView dgArticulos;
        private Button btnCerrarCaja;
        private Button btnAtras;

        public bool cerrada = false;
        private short caja;
        private short zona;
        private DataTable articulos;
        /// <summary>
        /// One connection object for the form, built from the static parametros values; each call
        /// made on it opens and closes the connection itself.
        /// </summary>
        private cls_conexion con = new cls_conexion(parametros.IpServer, parametros.Bdd, parametros.User, parametros.Pass);

        public frm_ingresoProdCaja(short caja, short zona, string descripcion, string subcategoria)
        {
            InitializeComponent();
            this.caja = caja;
            this.zona = zona;
            lblCaja.Text = "Caja " + caja + " - " + descripcion;
            lblSubcategoria.Text = subcategoria;
        }

        /// <summary>
        /// Lays out a fixed small form and wires the three buttons. The grid has
        /// AutoGenerateColumns off, so only codigo and cantidad show even though every column is
        /// loaded.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblCaja = new Label();
            this.lblSubcategoria = new Label();
            this.label1 = new Label();
            this.label2 = new Label();
            this.txtCodigo = new TextBox();
            this.txtCantidad = new TextBox();
            this.btnGrabar = new Button();
            this.dgArticulos = new DataGridView();
            this.btnCerrarCaja = new Button();
            this.btnAtras = new Button();
            this.lblCaja.Font = new Font("Tahoma", 10F, FontStyle.Bold);
            this.lblCaja.ForeColor = Color.Red;
            this.lblCaja.Location = new Point(3, 3);
            this.lblCaja.Size = new Size(234, 18);
            this.lblSubcategoria.Location = new Point(3, 22);
            this.lblSubcategoria.Size = new Size(234, 15);
            this.label1.Location = new Point(3, 43);
            this.label1.Size = new Size(50, 15);
            this.label1.Text = "Código";
            this.txtCodigo.Location = new Point(55, 40);
            this.txtCodigo.Name = "txtCodigo";
            this.txtCodigo.Size = new Size(182, 20);
            this.label2.Location = new Point(3, 67);
            this.label2.Size = new Size(50, 15);
            this.label2.Text = "Cantidad";
            this.txtCantidad.Location = new Point(55, 64);
            this.txtCantidad.Name = "txtCantidad";
            this.txtCantidad.Size = new Size(90, 20);
            this.btnGrabar.Location = new Point(155, 62);
            this.btnGrabar.Name = "btnGrabar";
            this.btnGrabar.Size = new Size(82, 24);
            this.btnGrabar.Text = "Grabar";
            this.btnGrabar.Click += new EventHandler(this.btnGrabar_Click);
            this.dgArticulos.AutoGenerateColumns = false;
            this.dgArticulos.Columns.Add("codigo", "Código");
            this.dgArticulos.Columns[0].DataPropertyName = "codigo";
            this.dgArticulos.Columns[0].Width = 150;
            this.dgArticulos.Columns.Add("cantidad", "Cantidad");
            this.dgArticulos.Columns[1].DataPropertyName = "cantidad";
            this.dgArticulos.Columns[1].Width = 70;
            this.dgArticulos.AllowUserToAddRows = false;
            this.dgArticulos.ReadOnly = true;
            this.dgArticulos.RowHeadersVisible = false;
            this.dgArticulos.Location = new Point(3, 90);
            this.dgArticulos.Name = "dgArticulos";
            this.dgArticulos.Size = new Size(234, 148);
            this.btnCerrarCaja.Location = new Point(1, 243);
            this.btnCerrarCaja.Name = "btnCerrarCaja";
            this.btnCerrarCaja.Size = new Size(90, 24);
            this.btnCerrarCaja.Text = "Cerrar Caja";
            this.btnCerrarCaja.Click += new EventHandler(this.btnCerrarCaja_Click);
            this.btnAtras.Location = new Point(167, 243);
            this.btnAtras.Name = "btnAtras";
            this.btnAtras.Size = new Size(72, 24);
            this.btnAtras.Text = "Atras";
            this.btnAtras.Click += new EventHandler(this.btnAtras_Click);
            this.AutoScaleDimensions = new SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.ClientSize = new Size(240, 268);
            this.ControlBox = false;
            this.Controls.AddRange(new Control[] { this.lblCaja, this.lblSubcategoria, this.label1, this.txtCodigo,
                this.label2, this.txtCantidad, this.btnGrabar, this.dgArticulos, this.btnCerrarCaja, this.btnAtras });
            this.Name = "frm_ingresoProdCaja";
            this.Text = "Ingreso de Productos";
            this.Load += new EventHandler(this.frm_ingresoProdCaja_Load);
        }

        private void frm_ingresoProdCaja_Load(object sender, EventArgs e)
        {
            cargararticulos();
        }

        private void cargararticulos()
        {
            // Values bind by position to @p0..@p4: request, count, user, zone, box. A null result
            // means ejecutarSql caught a failure.
            articulos = con.ejecutarSql("SELECT * FROM solicitud_articulo_usuario WHERE solicitud=@p0 AND conteo=@p1 AND usuario=@p2 AND cod_zona=@p3 AND caja=@p4 ORDER BY codigo",
                "solicitud_articulo_usuario", parametros.solicitud, parametros.conteo, parametros.usuariosis, zona, caja);
            if (articulos == null)
            {
                MessageBox.Show("Error al sacar informacion de la caja");
                return;
            }
            // The key is the WHERE columns plus codigo, so Grabar can look a line up by code.
            // guardarbloqueo also builds its UPDATE condition from these columns, and Clone
            // carries them into the one-row copy.
            articulos.PrimaryKey = new DataColumn[] { articulos.Columns["solicitud"], articulos.Columns["conteo"], articulos.Columns["usuario"],
                articulos.Columns["cod_zona"], articulos.Columns["caja"], articulos.Columns["codigo"] };
            dgArticulos.DataSource = articulos;
        }

        private void btnGrabar_Click(object sender, EventArgs e)
        {
            string codigo = txtCodigo.Text.Trim();
            int cantidad;
            // Empty codes and negative or non-numeric quantities are refused; zero is accepted and
            // saved as a counted quantity.
            if (codigo.Equals("") || !int.TryParse(txtCantidad.Text.Trim(), out cantidad) || cantidad < 0)
            {
                MessageBox.Show("Ingrese el código y una cantidad válida");
                return;
            }
            // articulos is null after a failed load; nothing is saved then.
            if (articulos == null)
                return;
            // The clone keeps the table name and key, which guardarbloqueo uses as the target
            // table and WHERE. It holds only the row to save, because every row of the table
            // passed is written.
            DataTable linea = articulos.Clone();
            DataRow row = articulos.Rows.Find(new object[] { parametros.solicitud, parametros.conteo, parametros.usuariosis, zona, caja, codigo });
            bool nuevo = row == null;
            if (nuevo)
            {
                // From the second count on, an unknown code is refused instead of inserted; with
                // conteo 2 a code not already among the box's lines only shows the message.
                if (parametros.conteo > 1)
                {
                    MessageBox.Show("El artículo " + codigo + " no está asignado a esta caja");
                    return;
                }
                row = linea.NewRow();
                row["solicitud"] = parametros.solicitud;
                row["conteo"] = parametros.conteo;
                row["usuario"] = parametros.usuariosis;
                row["cod_zona"] = zona;
                row["caja"] = caja;
                row["codigo"] = codigo;
                linea.Rows.Add(row);
            }
            else
            {
                // The existing line is copied, so articulos itself is not changed until the reload
                // after a successful save.
                linea.ImportRow(row);
            }
            linea.Rows[0]["cantidad"] = cantidad;
            linea.Rows[0]["contado"] = "S";
            // nuevo picks an INSERT of every column for a new line or an UPDATE of every column by
            // the key for an existing one.
            string r = con.guardarbloqueo(linea, nuevo);
            if (r.Equals("OK"))
            {
                txtCodigo.Text = "";
                txtCantidad.Text = "";
                // The grid is refreshed from the database, so it shows what was stored.
                cargararticulos();
                txtCodigo.Focus();
            }
            else
            {
                MessageBox.Show("Error al grabar\nError: " + r);
            }
        }

        private void btnCerrarCaja_Click(object sender, EventArgs e)
        {
            DataTable dtCaja = con.ejecutarSql("SELECT * FROM cajas_zonas WHERE solicitud=@p0 AND caja=@p1 AND cod_zona=@p2", "cajas_zonas", parametros.solicitud, caja, zona);
            if (dtCaja == null || dtCaja.Rows.Count == 0)
            {
                MessageBox.Show("Error al sacar informacion de cajas zonas");
                return;
            }
            dtCaja.Rows[0]["estado"] = "Cerrada";
            // The key makes guardarbloqueo's UPDATE target this box's row by caja, solicitud and
            // cod_zona.
            dtCaja.PrimaryKey = new DataColumn[] { dtCaja.Columns["caja"], dtCaja.Columns["solicitud"], dtCaja.Columns["cod_zona"] };
            string r = con.guardarbloqueo(dtCaja, false);
            if (r.Equals("OK"))
            {
                cerrada = true;
                this.Close();
            }
            else
            {
                MessageBox.Show("Error al cerrar la caja\nError: " + r);
            }
        }

        private void btnAtras_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
