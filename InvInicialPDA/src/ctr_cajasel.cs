/*
 * Shows one box (caja) of a zone as a 140x21 row and lets the user open it for product entry. The
 * constructor colors the button from the row's estado and usuario. When parametros.conteo is above
 * 1, it also adds to the label a count of articles still to count, read from the database. A click
 * locks the box row as Abierta for the current user and shows frm_ingresoProdCaja modally. It then
 * recolors and recounts the same way the constructor does.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using LogicaConeccion;
#pragma warning disable 108, 114

namespace InvInicialPDA
{
    public class ctr_cajasel : UserControl
    {
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label lblCaja;
        public System.Windows.Forms.Button btnSel;
        private System.ComponentModel.IContainer components = null;

        #region Dispose

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.panel3 = new System.Windows.Forms.Panel();
            this.btnSel = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.lblCaja = new System.Windows.Forms.Label();
            this.panel3.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel3
            // 
            this.panel3.AutoScroll = true;
            this.panel3.BackColor = System.Drawing.SystemColors.GrayText;
            this.panel3.Controls.Add(this.btnSel);
            this.panel3.Location = new System.Drawing.Point(100, -1);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(40, 22);
            this.panel3.Paint += new System.Windows.Forms.PaintEventHandler(this.panel1_Paint);
            // 
            // btnSel
            // 
            this.btnSel.BackColor = System.Drawing.Color.SkyBlue;
            this.btnSel.Location = new System.Drawing.Point(12, 3);
            this.btnSel.Name = "btnSel";
            this.btnSel.Size = new System.Drawing.Size(17, 17);
            this.btnSel.TabIndex = 4;
            this.btnSel.Text = "C";
            this.btnSel.Click += new System.EventHandler(this.btnSel_Click);
            // 
            // panel1
            // 
            this.panel1.AutoScroll = true;
            this.panel1.Controls.Add(this.lblCaja);
            this.panel1.Location = new System.Drawing.Point(0, -1);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(101, 22);
            this.panel1.Paint += new System.Windows.Forms.PaintEventHandler(this.panel1_Paint);
            // 
            // lblCaja
            // 
            this.lblCaja.Location = new System.Drawing.Point(3, 2);
            this.lblCaja.Name = "lblCaja";
            this.lblCaja.Size = new System.Drawing.Size(95, 16);
            // 
            // ctr_cajasel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.panel1);
            this.Name = "ctr_cajasel";
            this.Size = new System.Drawing.Size(140, 21);
            this.panel3.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        public bool selec = false;

        private Form frm;
        /// <summary>
        /// Read by column name for caja, estado, usuario and cod_zona; each column must exist or
        /// the DataRow indexer throws.
        /// </summary>
        public System.Data.DataRow info;
        private string descripcion = "";
        private string subcategoria = "";
        /// <summary>
        /// descripcion and subcategoria are only kept here to be passed on to frm_ingresoProdCaja
        /// when the button is clicked.
        /// </summary>
        public ctr_cajasel(System.Windows.Forms.Form frm, System.Data.DataRow info,string descripcion,string subcategoria)
        {
            InitializeComponent();
            this.frm = frm;
            this.info = info;
            this.subcategoria = subcategoria;
            lblCaja.Text = "Caja " + info["caja"];
            this.descripcion = descripcion;
            // Box 0 skips all status coloring and counting, so it keeps the designer's sky-blue
            // "C" and a plain "Caja 0" label.
            if (!info["caja"].ToString().Equals("0"))
            {
                if (info["estado"].ToString().Equals("Abierta"))
                {
                    btnSel.Text = "A";
                    btnSel.BackColor = Color.Yellow;
                    // A box opened by another user turns red and is disabled so it cannot be
                    // clicked; one opened by the current user stays yellow.
                    if (!info["usuario"].ToString().Equals(parametros.usuariosis))
                    {
                        btnSel.BackColor = Color.Red;
                        btnSel.Enabled = false;
                    }
                }

                // The green check runs after the color choice above, so a nonzero pending count
                // sets green even on a disabled red button.
                if (parametros.conteo > 1)
                {
                    cls_conexion c = new cls_conexion(parametros.IpServer, parametros.Bdd, parametros.User, parametros.Pass);
                    // Counts rows with contado='N' for this user, box, zone, solicitud and conteo;
                    // quotes in the user name are doubled before it goes into the SQL text.
                    DataTable dtPendientes=c.ejecutarSql("SELECT COUNT(*)cantidad FROM dbo.solicitud_articulo_usuario with(nolock) WHERE conteo=" + parametros.conteo + " AND usuario='" + (parametros.usuariosis ?? "").Replace("'", "''") + "' AND caja=" + info["caja"] + " AND contado='N' and cod_zona=" + info["cod_zona"] + " AND solicitud=" + parametros.solicitud, "cajas_zonas");
                    if (dtPendientes != null && dtPendientes.Rows.Count > 0)
                    {
                        // Compared as text, so only a count that renders exactly as "0" leaves the
                        // color unchanged; for box 5 with 3 pending the button goes green and the
                        // label reads "Caja 5 Art: 3".
                        if (dtPendientes.Rows[0][0].ToString() != "0")
                            btnSel.BackColor = Color.Green;

                        lblCaja.Text = "Caja " + info["caja"] + " Art: " + dtPendientes.Rows[0][0].ToString();
                    }
                }
            }

        }
        /// <summary>
        /// Any exception is caught at the end and shown in a message box, including a caja or
        /// cod_zona too large for Int16.
        /// </summary>
        public void btnSel_Click(object sender, System.EventArgs e)
        {
            try
            {
                 cls_conexion c = new cls_conexion(parametros.IpServer, parametros.Bdd, parametros.User, parametros.Pass);
                 DataTable d = c.ejecutarSql("SELECT * FROM cajas_zonas WHERE solicitud=" + parametros.solicitud + " AND caja=" + info["caja"] + " AND cod_zona="+info["cod_zona"], "cajas_zonas");
                if (d != null)
                {
                    if (d.Rows.Count > 0)
                    {
                        // Only the first matching row is changed, and only in the local table,
                        // before it is handed to guardarbloqueo.
                        d.Rows[0]["estado"] = "Abierta";
                        d.Rows[0]["usuario"] = parametros.usuariosis;
                        // The key of caja, solicitud and cod_zona identifies the row; a copy of
                        // the table is passed rather than d itself.
                        d.PrimaryKey = new DataColumn[3] { d.Columns["caja"], d.Columns["solicitud"], d.Columns["cod_zona"] };
                        string r=c.guardarbloqueo(d.Copy(), false);
                        // Any reply other than exactly "OK" counts as a failure, and its text is
                        // shown.
                        if (r.Equals("OK"))
                        {
                            frm_ingresoProdCaja ingreso = new frm_ingresoProdCaja(Convert.ToInt16(info["caja"]), Convert.ToInt16(info["cod_zona"]), descripcion, subcategoria);
                            // The dialog is modal, so the refresh below runs only after the entry
                            // form closes.
                            ingreso.ShowDialog();
                            if (!info["caja"].ToString().Equals("0"))
                            {
                                btnSel.Text = "A";
                                btnSel.BackColor = Color.Yellow;
                                // cerrada is read from the closed form; true puts back the closed
                                // "C" look, otherwise the button stays yellow "A".
                                if (ingreso.cerrada)
                                {
                                    btnSel.Text = "C";
                                    btnSel.BackColor = Color.SkyBlue;
                                }
                            }
                            if (parametros.conteo > 1)
                            {
                                // Same pending-count query as the constructor, reusing d, so the
                                // label and the green color reflect what was done in the dialog.
                                d = c.ejecutarSql("SELECT COUNT(*)cantidad FROM dbo.solicitud_articulo_usuario with(nolock) WHERE conteo=" + parametros.conteo + " AND usuario='" + (parametros.usuariosis ?? "").Replace("'", "''") + "' AND caja=" + info["caja"] + " AND contado='N' and cod_zona=" + info["cod_zona"] + " AND solicitud=" + parametros.solicitud, "cajas_zonas");
                                if (d != null && d.Rows.Count > 0)
                                {
                                    if (d.Rows[0][0].ToString() != "0")
                                        btnSel.BackColor = Color.Green;

                                    lblCaja.Text = "Caja " + info["caja"] + " Art: " + d.Rows[0][0].ToString();
                                }
                            }
                        }
                        else
                        {
                            MessageBox.Show("Error al Abrir\nError: " + r);
                        }

                    }
                    else
                    {

                        MessageBox.Show("No existe información de caja zona");
                    }
                }
                else
                {

                    MessageBox.Show("Error al sacar informacion de cajas zonas");
                }
                 
            }

            catch (Exception er)
            {
                MessageBox.Show("Error: " + er.Message);
            }
        }

        /// <summary>
        /// Handles Paint for both panels, so sender is cast to Panel to size the border.
        /// </summary>
        private void panel1_Paint(object sender, PaintEventArgs e)
        {
            System.Drawing.Graphics g = e.Graphics;
            // Subtracting one from width and height keeps the outline inside the panel: a 101x22
            // panel gets a rectangle from 0,0 to 100,21, its last visible pixels.
            System.Drawing.Rectangle borde = new System.Drawing.Rectangle(0, 0, ((System.Windows.Forms.Panel)sender).Width - 1, ((System.Windows.Forms.Panel)sender).Height - 1);
            g.DrawRectangle(new System.Drawing.Pen(Color.Black), borde);
        }

    }
}
