/*
 * Shows the current request's zones to the signed-in user and lets them log out of it. Load opens
 * one connection, can narrow the zones to those holding the user's articles in the current count,
 * and reads category rows joined to zones. It then groups the rows by zone code and marks zones
 * where the user has an open box. Each group becomes a control stacked down pZonas. Logout opens a
 * new connection and clears the user's login flag for request sol. Load reads parametros values,
 * so they must be set before the form loads.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using LogicaConeccion;
#pragma warning disable 108, 114

namespace InvInicialPDA
{
    /// <summary>
    /// Lists the request's zones, one ctr_zonasel per zone stacked in pZonas, and logs the user out
    /// of the request.
    /// </summary>
    public class frm_zona : Form
    {
        private List<ctr_zonasel> lista;
        private System.Windows.Forms.MainMenu mainMenu1;
        private System.Windows.Forms.Button btnAceptar;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Panel pZonas;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label lblSolicitud;
        private System.Windows.Forms.Label txtusuario;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.Label label3;
        int sol = 0;
        /// <summary>
        /// Load and logout connect to this address, while the box rows use parametros.IpServer.
        /// </summary>
        string IpServer = "";
        /// <summary>
        /// Set during load and replaced by a new connection on each logout click.
        /// </summary>
        private cls_conexion coneccion = null;
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// sol is used only by the logout query; loading uses parametros.solicitud instead.
        /// </summary>
        public frm_zona(int sol, string IpServer)
        {
            InitializeComponent();
            this.sol = sol;
            this.IpServer = IpServer;
        }
        private void frm_zona_Load(object sender, EventArgs e)
        {
            try
            {
                txtusuario.Text = parametros.usuariosis;
                coneccion = new cls_conexion(IpServer, parametros.Bdd, parametros.User, parametros.Pass);
                // An empty filter keeps every zone of the request, which is the case on the first
                // count.
                string filter = "";
                // From the second count onward, only zones holding articles assigned to this user
                // for this count are shown.
                if (parametros.conteo > 1)
                {
                    // Quotes in the user name are doubled so it stays a single SQL string literal,
                    // and a null user is queried as an empty name.
                    DataTable dtZonasUsuario=coneccion.ejecutarSql("SELECT DISTINCT cod_zona FROM dbo.solicitud_articulo_usuario WITH(NOLOCK)  WHERE solicitud=" + parametros.solicitud + " AND conteo=" + parametros.conteo + " AND usuario='" + (parametros.usuariosis ?? "").Replace("'", "''") + "'", "solicitud_articulo_usuario");
                    // Starting with -1 keeps the IN list non-empty, so the SQL stays valid when
                    // the user has no zones. Example: zones 3 and 7 give "in (-1,3,7)".
                    string cod_zona = "-1";
                    if (dtZonasUsuario != null)
                    {
                        foreach (DataRow r in dtZonasUsuario.Rows)
                        {
                            cod_zona = cod_zona + "," + r["cod_zona"].ToString();
                        }
                    }

                    if (cod_zona != "")
                        filter = " and sc.cod_zona in (" + cod_zona + ") ";
                }
                // Divisions containing "NO COMERCIAL" are left out. Every row starts with sel 'O'.
                // Ordering by zone makes the zone list below follow ascending zone code.
                DataTable info = coneccion.ejecutarSql("SELECT DISTINCT categoria,subcategoria,z.*,'O' sel FROM dbo.solicitud_categoria sc WITH(NOLOCK)  INNER JOIN dbo.zonas z WITH(NOLOCK) ON sc.cod_zona = z.cod_zona and sc.solicitud = z.solicitud WHERE sc.solicitud=" + parametros.solicitud + filter + " and division not like '%NO COMERCIAL%' ORDER BY z.cod_zona,categoria", "solicitud_categoria");
                // Distinct zone codes in first-seen order, which is the query order.
                List<string> zona = new List<string>();
                // If ejecutarSql returns null, reading Rows throws here and the catch shows the
                // message, leaving pZonas empty.
                foreach (DataRow fila in info.Rows)
                {
                    // List.Contains keeps each zone code once, even though a zone repeats for
                    // every category and subcategory it holds.
                    if (!zona.Contains(fila["cod_zona"].ToString()))
                    {
                        zona.Add(fila["cod_zona"].ToString());
                    }
                }
                // Boxes this user has open in the request. Box 0 is excluded, so it never marks a
                // zone.
                DataTable cajas=coneccion.ejecutarSql("SELECT * FROM cajas_zonas WHERE solicitud=" + parametros.solicitud + " AND usuario='" + (parametros.usuariosis ?? "").Replace("'", "''") + "' AND estado='Abierta' and caja<>0", "cajas_zonas");
                lista = new List<ctr_zonasel>();
                // y is the next free vertical offset in pZonas. With controls 40 and 60 pixels
                // high, for example, the first three controls land at 0, 40 and 100.
                int y = 0;

                foreach (string z in zona)
                {
                    // ToTable copies the filtered rows, so each zone control gets its own table,
                    // unaffected by the next filter.
                    info.DefaultView.RowFilter = "cod_zona=" + z;
                    // The filter compares numbers, so zone "3" becomes "cod_zona=3" and matches
                    // only that zone's rows.
                    DataTable dtZona = info.DefaultView.ToTable();
                    // A zone with at least one open box has every row's sel changed from 'O' to
                    // 'X'.
                    DataRow[] caja = cajas.Select("cod_zona=" + z);
                    // DataTable.Select returns an empty array when nothing matches, so the Length
                    // test is what decides.
                    if (caja != null && caja.Length>0)
                    {
                        foreach (DataRow row in dtZona.Rows)
                        {
                            row["sel"] = "X";
                        }
                    }
                    // The control's Height is read only after construction, and it sets where the
                    // next control goes.
                    ctr_zonasel ctrcat = new ctr_zonasel(dtZona);
                    ctrcat.Location = new Point(0, y);
                    // Each control's y position is the sum of the heights of the controls above
                    // it.
                    y += ctrcat.Height;
                    // pZonas has AutoScroll on, so zones that run past its 187-pixel height can be
                    // scrolled into view.
                    pZonas.Controls.Add(ctrcat);
                    lista.Add(ctrcat);
                }
                // The request number is set only after every zone loads. A failure earlier leaves
                // the label blank.
                lblSolicitud.Text = parametros.solicitud.ToString();
            }
            catch (Exception er)
            {
                // The form stays open and keeps any zone controls added before the error.
                MessageBox.Show(er.Message);
            }
        }
        /// <summary>
        /// Sets login to "N" on the user's usuarios_solicitud row. The form closes only when the
        /// save returns "OK"; otherwise it stays open with the error.
        /// </summary>
        private void btnAceptar_Click(object sender, EventArgs e)
        {
            try
            {
                // A new connection is made on each click, so logout does not depend on load having
                // succeeded.
                coneccion = new cls_conexion(IpServer,parametros.Bdd, parametros.User, parametros.Pass);
                DataTable dt = coneccion.ejecutarSql("SELECT * FROM dbo.usuarios_solicitud WITH(NOLOCK) WHERE usuario='" + (parametros.usuariosis ?? "").Replace("'", "''") + "' AND solicitud=" + sol, "usuarios_solicitud");
                if (dt != null)
                {
                    if (dt.Rows.Count > 0)
                    {
                        // Only the first matching row is edited, and its new login value is what
                        // gets saved.
                        dt.Rows[0]["login"] = "N";
                        // Duplicate rows for the same request and user make this assignment throw,
                        // which lands in the catch below.
                        dt.PrimaryKey = new DataColumn[2] { dt.Columns["solicitud"], dt.Columns["usuario"] };
                        string r = coneccion.guardarbloqueo(dt, false);

                        if (r.Equals("OK"))
                        {
                            // The form closes only after the flag is saved, so a failed save
                            // leaves the user on this screen to retry.
                            this.Close();

                        }
                        else
                        {
                            MessageBox.Show("Error al cerrar sesión\nError: " + r);
                        }
                    }
                    else
                    {
                        MessageBox.Show("No existe este usuario creado");
                    }
                }
                else
                {
                    MessageBox.Show("Error al sacar información de la base de datos");
                }
            }
            catch (Exception er)
            {
                MessageBox.Show("Error: " + er.Message);
            }
        }
        /// <summary>
        /// Draws the black outline of the four header panels. The sender is cast to Panel, so the
        /// handler must only be attached to panels.
        /// </summary>
        private void panel1_Paint(object sender, PaintEventArgs e)
        {
            System.Drawing.Graphics g = e.Graphics;
            System.Drawing.Rectangle borde = new System.Drawing.Rectangle(0, 0, ((System.Windows.Forms.Panel)sender).Width - 1, ((System.Windows.Forms.Panel)sender).Height - 1);
            g.DrawRectangle(new System.Drawing.Pen(Color.Black), borde);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The header cells CATEGORÍA, SBC and ZONA sit side by side above pZonas at x 3, 133 and
        /// 164, and an empty header cell follows at 202.
        /// </summary>
        private void InitializeComponent()
        {
            this.mainMenu1 = new System.Windows.Forms.MainMenu();
            this.btnAceptar = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.label2 = new System.Windows.Forms.Label();
            this.panel3 = new System.Windows.Forms.Panel();
            this.pZonas = new System.Windows.Forms.Panel();
            this.label4 = new System.Windows.Forms.Label();
            this.lblSolicitud = new System.Windows.Forms.Label();
            this.txtusuario = new System.Windows.Forms.Label();
            this.panel4 = new System.Windows.Forms.Panel();
            this.label3 = new System.Windows.Forms.Label();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel4.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnAceptar
            // 
            this.btnAceptar.Location = new System.Drawing.Point(143, 247);
            this.btnAceptar.Name = "btnAceptar";
            this.btnAceptar.Size = new System.Drawing.Size(96, 20);
            this.btnAceptar.TabIndex = 1;
            this.btnAceptar.Text = "Cerrar Sesión";
            this.btnAceptar.Click += new System.EventHandler(this.btnAceptar_Click);
            // 
            // panel1
            // 
            this.panel1.AutoScroll = true;
            this.panel1.BackColor = System.Drawing.SystemColors.InactiveCaption;
            this.panel1.Controls.Add(this.label1);
            this.panel1.Location = new System.Drawing.Point(3, 27);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(131, 17);
            this.panel1.Paint += new System.Windows.Forms.PaintEventHandler(this.panel1_Paint);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(2, 1);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(122, 15);
            this.label1.Text = "CATEGORÍA";
            // 
            // panel2
            // 
            this.panel2.AutoScroll = true;
            this.panel2.BackColor = System.Drawing.SystemColors.InactiveCaption;
            this.panel2.Controls.Add(this.label2);
            this.panel2.Location = new System.Drawing.Point(164, 27);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(39, 17);
            this.panel2.Paint += new System.Windows.Forms.PaintEventHandler(this.panel1_Paint);
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(2, 1);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(34, 15);
            this.label2.Text = "ZONA";
            this.label2.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // panel3
            // 
            this.panel3.AutoScroll = true;
            this.panel3.BackColor = System.Drawing.SystemColors.InactiveCaption;
            this.panel3.Location = new System.Drawing.Point(202, 27);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(34, 17);
            this.panel3.Paint += new System.Windows.Forms.PaintEventHandler(this.panel1_Paint);
            // 
            // pZonas
            // 
            this.pZonas.AutoScroll = true;
            this.pZonas.Location = new System.Drawing.Point(3, 44);
            this.pZonas.Name = "pZonas";
            this.pZonas.Size = new System.Drawing.Size(233, 187);
            // 
            // label4
            // 
            this.label4.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
            this.label4.Location = new System.Drawing.Point(26, 4);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(82, 17);
            this.label4.Text = "Solicitud Nro:";
            // 
            // lblSolicitud
            // 
            this.lblSolicitud.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.lblSolicitud.ForeColor = System.Drawing.Color.Red;
            this.lblSolicitud.Location = new System.Drawing.Point(114, 4);
            this.lblSolicitud.Name = "lblSolicitud";
            this.lblSolicitud.Size = new System.Drawing.Size(100, 17);
            this.lblSolicitud.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // txtusuario
            // 
            this.txtusuario.ForeColor = System.Drawing.Color.Red;
            this.txtusuario.Location = new System.Drawing.Point(3, 252);
            this.txtusuario.Name = "txtusuario";
            this.txtusuario.Size = new System.Drawing.Size(117, 15);
            this.txtusuario.Text = "XXXXXXX";
            this.txtusuario.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // panel4
            // 
            this.panel4.AutoScroll = true;
            this.panel4.BackColor = System.Drawing.SystemColors.InactiveCaption;
            this.panel4.Controls.Add(this.label3);
            this.panel4.Location = new System.Drawing.Point(133, 27);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(32, 17);
            this.panel4.Paint += new System.Windows.Forms.PaintEventHandler(this.panel1_Paint);
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(1, 1);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(29, 15);
            this.label3.Text = "SBC";
            this.label3.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // frm_zona
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(240, 268);
            this.ControlBox = false;
            this.Controls.Add(this.panel4);
            this.Controls.Add(this.txtusuario);
            this.Controls.Add(this.lblSolicitud);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.pZonas);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.btnAceptar);
            this.KeyPreview = true;
            this.Menu = this.mainMenu1;
            this.Name = "frm_zona";
            this.Text = "Selección de Zona";
            this.Load += new System.EventHandler(this.frm_zona_Load);
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
