/*
 * A flat, borderless button whose picture depends on whether its DataTable holds any rows. With no
 * rows it shows its embedded resource image, scaled to two pixels less than the button in each
 * direction. With rows it shows select.gif from the imgs folder under the startup directory.
 * SizeChanged, MouseLeave, MouseDown and Leave reapply this rule, while MouseMove shows a hover
 * picture (lupasobre1.png when empty, select.gif otherwise), scaled the same way.
 */
namespace PuntoVenta.Controles
{
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Windows.Forms;

    public class ctrButtonBus : System.Windows.Forms.Button
    {
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Replacing the table does not redraw the button; the picture follows the new row count
        /// only at the next size, mouse or leave event.
        /// </summary>
        public DataTable DtDatos
        {
            get
            {
                return this.dtDatos;
            }
            set
            {
                this.dtDatos = value;
            }
        }

        private System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ctrButtonBus));
        /// <summary>
        /// Starts empty, so the resource picture is shown until rows are supplied.
        /// </summary>
        private DataTable dtDatos = new DataTable("tbl_datos");
        /// <summary>
        /// Every image file is looked up in an imgs subfolder of this directory.
        /// </summary>
        private string URL = Application.StartupPath;

        public ctrButtonBus()
        {
            InitializeComponent();
        }

        void ctrButton_SizeChanged(object sender, EventArgs e)
        {
            if (this.dtDatos.Rows.Count == 0)
            {
                this.Image = ((System.Drawing.Image) (this.resources.GetObject("$this.Image")));
                // A 30x30 button gets a 28x28 image, a one-pixel margin per side; a width or
                // height of 2 or less gives a non-positive size, which the Bitmap constructor
                // rejects.
                this.Image = new Bitmap(this.Image, this.Width - 2, this.Height - 2);
            }
            else
            {
                // Unlike the empty branch, the file is shown at its own size, not scaled to the
                // button.
                this.Image = new Bitmap(System.IO.Path.Combine(URL, "imgs", "select.gif"));
            }
        }

        private void ctrButton_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // Raised many times per second: the file's bitmap and the replaced image are disposed.
            Image anterior = this.Image;
            if (this.dtDatos.Rows.Count == 0)
            {
                using (Image sobre = new Bitmap(System.IO.Path.Combine(this.URL, "imgs", "lupasobre1.png")))
                    this.Image = new Bitmap(sobre, this.Width - 2, this.Height - 2);
            }
            else
            {
                using (Image sobre = new Bitmap(System.IO.Path.Combine(this.URL, "imgs", "select.gif")))
                    this.Image = new Bitmap(sobre, this.Width - 2, this.Height - 2);
            }
            // The old image is released only after the new one is assigned, so the button never
            // holds a disposed image.
            if (anterior != null) anterior.Dispose();
        }

        private void ctrButton_MouseLeave(object sender, System.EventArgs e)
        {
            if (this.dtDatos.Rows.Count == 0)
            {
                this.Image = ((System.Drawing.Image) (this.resources.GetObject("$this.Image")));
                this.Image = new Bitmap(this.Image, this.Width - 2, this.Height - 2);
            }
            else
            {
                this.Image = new Bitmap(System.IO.Path.Combine(this.URL, "imgs", "select.gif"));
            }
        }

        private void ctrButton_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (this.dtDatos.Rows.Count == 0)
            {
                this.Image = ((System.Drawing.Image) (this.resources.GetObject("$this.Image")));
                this.Image = new Bitmap(this.Image, this.Width - 2, this.Height - 2);
            }
            else
            {
                this.Image = new Bitmap(System.IO.Path.Combine(this.URL, "imgs", "select.gif"));
            }
        }

        private void ctrButton_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
        }

        private void ctrButtonBus_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {
        }

        private void ctrButtonBus_Leave(object sender, System.EventArgs e)
        {
            if (this.dtDatos.Rows.Count == 0)
            {
                this.Image = ((System.Drawing.Image) (this.resources.GetObject("$this.Image")));
                this.Image = new Bitmap(this.Image, this.Width - 2, this.Height - 2);
            }
            else
            {
                this.Image = new Bitmap(System.IO.Path.Combine(this.URL, "imgs", "select.gif"));
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Transparent hover and press colours leave the image as the only visual feedback. The
        /// constructor must call this method, because the event handlers are attached only here.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ctrButtonBus));
            this.SuspendLayout();
            this.FlatAppearance.BorderSize = 0;
            this.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.Image = ((System.Drawing.Image) (resources.GetObject("$this.Image")));
            this.MouseLeave += new System.EventHandler(this.ctrButton_MouseLeave);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.ctrButtonBus_Paint);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.ctrButton_MouseMove);
            this.Leave += new System.EventHandler(this.ctrButtonBus_Leave);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ctrButton_MouseDown);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ctrButton_MouseUp);
            this.SizeChanged += new System.EventHandler(this.ctrButton_SizeChanged);
            this.ResumeLayout(false);
        }
    }
}
