/*
 * Shows the caja rows recorded in cajas_zonas for one zone of the current solicitud and lets the
 * user add a new caja. Connection settings, solicitud, conteo, tipo and user are read from
 * parametros. On load, cargarcajas fills the scrolling pZonas panel with one ctr_cajasel control
 * per row. From the second conteo on, the list is narrowed to the cajas this user already has rows
 * for in solicitud_articulo_usuario, and the Nueva Caja button is disabled. When a caja is
 * created, the form saves it, reloads the list and selects the new caja.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Data;
using LogicaConeccion;

namespace InvInicialPDA
{
    public class frm_cajaszonas : Form
    {		
        private System.ComponentModel.IContainer components = null;
        private MainMenu mainMenu1;
        private Label label1;
        private Label lblZona;
        private Panel pZonas;
        private Panel panel3;
        private Label label3;
        private Panel panel1;
        private Label label4;
        private Button btnAceptar;
        private Button btnNuevaCaja;
        private Label txtusuario;
                
        /// <summary>
        /// Controls built by the most recent cargarcajas call. Each reload replaces this list with
        /// a new one.
        /// </summary>
        List<ctr_cajasel> lista;
        int zona;
        string subcategoria;
        
		/// <summary>
		/// descripcion is shown in lblZona and passed to every ctr_cajasel. zona filters every
		/// query by cod_zona, and subcategoria is passed to each control unchanged.
		/// </summary>
		public frm_cajaszonas(string descripcion,int zona,string subcategoria)
		{
			InitializeComponent();
            lblZona.Text = descripcion;
            this.zona = zona;
            this.subcategoria = subcategoria;

		}

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.mainMenu1 = new MainMenu();
            this.label1 = new Label();
            this.lblZona = new Label();
            this.pZonas = new Panel();
            this.panel3 = new Panel();
            this.label3 = new Label();
            this.panel1 = new Panel();
            this.label4 = new Label();
            this.btnAceptar = new Button();
            this.btnNuevaCaja = new Button();
            this.txtusuario = new Label();
            this.panel3.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Font = new Font("Tahoma", 10F, FontStyle.Bold);
            this.label1.Location = new Point(19, 10);
            this.label1.Name = "label1";
            this.label1.Size = new Size(112, 20);
            this.label1.Text = "Caja Disponible";
            // 
            // lblZona
            // 
            this.lblZona.Font = new Font("Tahoma", 10F, FontStyle.Bold);
            this.lblZona.ForeColor = Color.Red;
            this.lblZona.Location = new Point(137, 10);
            this.lblZona.Name = "lblZona";
            this.lblZona.Size = new Size(85, 20);
            this.lblZona.TextAlign = ContentAlignment.TopCenter;
            // 
            // pZonas
            // 
            this.pZonas.AutoScroll = true;
            this.pZonas.Location = new Point(44, 53);
            this.pZonas.Name = "pZonas";
            this.pZonas.Size = new Size(153, 164);
            // 
            // panel3
            // 
            this.panel3.AutoScroll = true;
            this.panel3.BackColor = SystemColors.InactiveCaption;
            this.panel3.Controls.Add(this.label3);
            this.panel3.Location = new Point(144, 35);
            this.panel3.Name = "panel3";
            this.panel3.Size = new Size(53, 18);
            this.panel3.Paint += new PaintEventHandler(this.panel1_Paint);
            // 
            // label3
            // 
            this.label3.Location = new Point(12, 1);
            this.label3.Name = "label3";
            this.label3.Size = new Size(28, 16);
            this.label3.Text = "SEL";
            // 
            // panel1
            // 
            this.panel1.AutoScroll = true;
            this.panel1.BackColor = SystemColors.InactiveCaption;
            this.panel1.Controls.Add(this.label4);
            this.panel1.Location = new Point(44, 35);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(101, 18);
            this.panel1.Paint += new PaintEventHandler(this.panel1_Paint);
            // 
            // label4
            // 
            this.label4.Location = new Point(3, 1);
            this.label4.Name = "label4";
            this.label4.Size = new Size(95, 16);
            this.label4.Text = "CAJA";
            // 
            // btnAceptar
            // 
            this.btnAceptar.Location = new Point(167, 247);
            this.btnAceptar.Name = "btnAceptar";
            this.btnAceptar.Size = new Size(72, 20);
            this.btnAceptar.TabIndex = 7;
            this.btnAceptar.Text = "Atras";
            this.btnAceptar.Click += new EventHandler(this.btnAceptar_Click_1);
            // 
            // btnNuevaCaja
            // 
            this.btnNuevaCaja.Location = new Point(1, 247);
            this.btnNuevaCaja.Name = "btnNuevaCaja";
            this.btnNuevaCaja.Size = new Size(82, 20);
            this.btnNuevaCaja.TabIndex = 10;
            this.btnNuevaCaja.Text = "Nueva Caja";
            this.btnNuevaCaja.Click += new EventHandler(this.btnNuevaCaja_Click);
            // 
            // txtusuario
            // 
            this.txtusuario.ForeColor = Color.Red;
            this.txtusuario.Location = new Point(86, 250);
            this.txtusuario.Name = "txtusuario";
            this.txtusuario.Size = new Size(79, 15);
            this.txtusuario.Text = "XXXXXXX";
            this.txtusuario.TextAlign = ContentAlignment.TopCenter;
            // 
            // frm_cajaszonas
            // 
            this.AutoScaleDimensions = new SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new Size(240, 268);
            this.ControlBox = false;
            this.Controls.Add(this.txtusuario);
            this.Controls.Add(this.btnNuevaCaja);
            this.Controls.Add(this.pZonas);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.btnAceptar);
            this.Controls.Add(this.lblZona);
            this.Controls.Add(this.label1);
            this.Menu = this.mainMenu1;
            this.Name = "frm_cajaszonas";
            this.Text = "Cajas Zonas";
            this.Load += new EventHandler(this.frm_cajaszonas_Load);
            this.panel3.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
		
		/// <summary>
		/// Used by both panel1 and panel3 to draw a one-pixel black border. Width and height are
		/// reduced by 1 because DrawRectangle covers Width+1 pixels, so the right and bottom edges
		/// would otherwise fall outside the panel.
		/// </summary>
		void panel1_Paint(object sender, PaintEventArgs e)
		{
            Graphics g = e.Graphics;
            Rectangle dibujo = new Rectangle(0, 0, ((Panel)sender).Width - 1, ((Panel)sender).Height - 1);
            g.DrawRectangle(new Pen(Color.Black), dibujo);
		}

        private void frm_cajaszonas_Load(object sender, EventArgs e)
        {
            txtusuario.Text = parametros.usuariosis;
            //Cargar Cajas
            cargarcajas(0);
            // From the second conteo on, the user works only with existing cajas, so no new caja
            // can be created.
            if(parametros.conteo>1)
                btnNuevaCaja.Enabled = false;
        }

        /// <summary>
        /// cajasel is the caja number to select once the list is built. 0 means no selection, so
        /// caja 0 can never be auto-selected here.
        /// </summary>
        private void cargarcajas(int cajasel)
        {
            try
            {
                // Controls from an earlier load are hidden before the new ones are added from the
                // top of pZonas again.
                if (lista != null)
                {
                    foreach (ctr_cajasel item in lista)
                    {
                        item.Visible = false;
                    }
                }
                cls_conexion con = new cls_conexion(parametros.IpServer, parametros.Bdd, parametros.User, parametros.Pass);
                string filtro = "";
                if (parametros.conteo > 1)
                {
                    // Single quotes are doubled so the user name can sit inside the SQL string
                    // literal.
                    string usuarioSql = (parametros.usuariosis ?? "").Replace("'", "''");
                    DataTable tusuario = con.ejecutarSql("SELECT DISTINCT caja FROM dbo.solicitud_articulo_usuario WITH(NOLOCK)  WHERE solicitud=" + parametros.solicitud + " AND conteo=" + parametros.conteo + " AND usuario='" + usuarioSql + "' and cod_zona=" + zona, "solicitud_articulo_usuario");
                    if (tusuario != null)
                    {
                        String cajas = "";
                        // Builds a comma list of the user's cajas. For example, rows 3 and 5 give
                        // "3,5", and the filter becomes " and caja in (3,5) ".
                        foreach (DataRow item in tusuario.Rows)
                        {
                            if (cajas == "")
                                cajas = item["caja"].ToString();
                            else
                                cajas += "," + item["caja"].ToString();
                        }
                        // If the user has no rows, the filter stays empty and every caja of the
                        // zone is listed.
                        if (cajas != "")
                            filtro = " and caja in (" + cajas + ") ";
                    }
                }
                //Cargar Cajas.
                DataTable tcajas = con.ejecutarSql("SELECT * FROM cajas_zonas WITH(NOLOCK) WHERE solicitud=" + parametros.solicitud + " and cod_zona=" + zona + filtro, "cajas_zonas");
                if (tcajas != null)
                {
                    int scrolltop = 0;
                    lista = new List<ctr_cajasel>();
                    // For tipo "INV FAR" on the first conteo, a caja 0 must exist for this
                    // solicitud and zone before the list is shown.
                    if (parametros.tipo.Equals("INV FAR"))
                    {
                        if (parametros.conteo == 1)
                        {
                            //Crear Caja 0
                            if (tcajas.Select("caja=0").Length == 0)
                            {
                                // TOP 0 returns an empty table with the cajas_zonas columns, so
                                // the new row matches the table's schema.
                                DataTable mycaja=con.ejecutarSql("SELECT TOP 0 * FROM cajas_zonas WITH(NOLOCK)","cajas_zonas");
                                if (mycaja != null)
                                {
                                    mycaja.PrimaryKey = new DataColumn[] { mycaja.Columns["caja"], mycaja.Columns["solicitud"], mycaja.Columns["cod_zona"] };
                                    DataRow row = mycaja.NewRow();
                                    row["caja"] = 0;
                                    row["solicitud"] = parametros.solicitud;
                                    row["cod_zona"] = zona;
                                    row["estado"] = "Abierta";
                                    row["usuario"] = parametros.usuariosis;
                                    mycaja.Rows.Add(row);
                                    // guardarbloqueo returns "OK" on success. Any other text is
                                    // treated as the error message, and the form closes without
                                    // listing cajas.
                                    String error = con.guardarbloqueo(mycaja.Copy(), true);
                                    if (!error.Equals("OK"))
                                    {
                                        MessageBox.Show("Error al crear caja 0 (Cero)\nError: " + error);
                                        this.Close();
                                        return;
                                    }
                                    else
                                    {
                                        // The cajas are queried again so the newly saved caja 0
                                        // appears in the list.
                                        tcajas = con.ejecutarSql("SELECT * FROM cajas_zonas WITH(NOLOCK) WHERE solicitud=" + parametros.solicitud + " and cod_zona=" + zona + filtro, "cajas_zonas");
                                    }
                                }
                                else
                                {
                                    MessageBox.Show("Error al Sacar Información de cajas_zonas");
                                    this.Close();
                                    return;
                                }
                            }
                        }
                    }
                    // Controls are stacked top to bottom by adding up their heights. With a height
                    // of 30, they land at 0, 30, 60, and so on.
                    foreach (DataRow item in tcajas.Rows)
                    {
                        ctr_cajasel mycajasel = new ctr_cajasel(this, item,lblZona.Text,subcategoria);
                        mycajasel.Location = new Point(0, scrolltop);
                        scrolltop += mycajasel.Height;
                        pZonas.Controls.Add(mycajasel);
                        //Guardar Los ctr Caja en la Lista.
                        lista.Add(mycajasel);
                    }
                    // The matching caja is selected by calling its btnSel click handler directly,
                    // as if the user had tapped it.
                    if (cajasel != 0)
                    {
                        foreach (ctr_cajasel item in lista)
                            if (cajasel == Convert.ToInt16(item.info["caja"]))
                            {
                                item.btnSel_Click(item.btnSel, new EventArgs());
                            }
                    }
                }
                else
                {
                    MessageBox.Show("Error al sacar informacion de Cajas");
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error: " + ex.Message);
            }

        }

        private void btnAceptar_Click_1(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// The caja is created only after the user confirms with OK. Cancel does nothing.
        /// </summary>
        private void btnNuevaCaja_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("DESEA CREAR UNA NUEVA CAJA A ESTA ZONA.",
                                     "ALERTA",
                                     MessageBoxButtons.OKCancel,
                                     MessageBoxIcon.Exclamation,
                                     MessageBoxDefaultButton.Button1) ==
                DialogResult.OK)
            {
                cls_conexion con=new cls_conexion(parametros.IpServer, parametros.Bdd, parametros.User, parametros.Pass);
                DataTable mycaja=con.ejecutarSql("SELECT TOP 0 * FROM cajas_zonas WITH(NOLOCK)","cajas_zonas");
                if (mycaja != null)
                {
                    mycaja.PrimaryKey = new DataColumn[] { mycaja.Columns["caja"], mycaja.Columns["solicitud"], mycaja.Columns["cod_zona"] };
                    DataRow row = mycaja.NewRow();
                    // 0 is a placeholder here. It is overwritten with the computed number before
                    // the row is saved.
                    row["caja"] = 0;
                    row["solicitud"] = parametros.solicitud;
                    row["cod_zona"] = zona;
                    row["estado"] = "Abierta";
                    row["usuario"] = parametros.usuariosis;
                    mycaja.Rows.Add(row);
                    
                    // The next number is the highest caja in this solicitud and zone plus one, or
                    // 1 when there are none. For example, a maximum of 4 gives 5.
                    DataTable tmaxcaja =con.ejecutarSql("SELECT ISNULL(MAX(caja),0)+1 caja FROM cajas_zonas WHERE solicitud=" + parametros.solicitud + " AND cod_zona=" + zona, "cajas_zonas");
                    if (tmaxcaja != null && tmaxcaja.Rows.Count != 0)
                    {
                        int newcaja=Convert.ToInt16(tmaxcaja.Rows[0]["caja"]);
                        mycaja.Rows[0]["caja"] = newcaja;
                        String error = con.guardarbloqueo(mycaja.Copy(), true);
                        if (error.Equals("OK"))
                        {
                            MessageBox.Show("Se creó correctamente la caja Nro: " + newcaja);
                            // Reloading with the new number rebuilds the list and selects the caja
                            // just created.
                            cargarcajas(newcaja);
                        }
                        else
                        {
                            // If saving fails, the list is not reloaded and the user can try
                            // again.
                            MessageBox.Show("Intente Grabar nuevamente\nError: " + error);
                        }
                    }
                    else
                    {
                        MessageBox.Show("Error la caja máxima");
                    }
                }
                else
                {
                    MessageBox.Show("Error al Sacar Informacion de cajas_zonas");
                }
            }
        }

	}
}
