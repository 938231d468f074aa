/*
 * Makes a flat, borderless button whose picture follows the mouse. Entering, pressing and
 * releasing load PNG files from an "imgs" folder under the program's startup directory, each
 * scaled to the button's current size. Resizing reloads the embedded resource image instead. The
 * constructor must run InitializeComponent, which wires these handlers.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace PuntoVenta.Controles
{
    public class ctrButton : Button
    {
        private System.ComponentModel.IContainer components;
        
        private System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ctrButton));
        
        /// <summary>
        /// Startup directory, read once per button when it is constructed, that the image file
        /// paths are built from.
        /// </summary>
        private string URL = Application.StartupPath;
        
        public ctrButton()
            : base()
        {
            this.InitializeComponent();
        }
        
        private void ctrButton_SizeChanged(object sender, System.EventArgs e)
        {
            // Reloading from the resource means each resize scales the original image, not an
            // already scaled copy. It also replaces any hover or pressed image until the next
            // mouse event.
            this.Image = (Image)this.resources.GetObject("$this.Image");
            this.Image = new Bitmap(this.Image, this.Width, this.Height);
        }

        private void ctrButton_MouseMove(object sender, MouseEventArgs e)
        {
            // MouseMove fires on every pointer movement, so the file is read and a new bitmap
            // built each time. A missing file makes the Bitmap constructor throw.
            this.Image = new Bitmap(new Bitmap(System.IO.Path.Combine(URL, "imgs", "btnsobre.png")), this.Width, this.Height);; 
        }

        private void ctrButton_MouseLeave(object sender, EventArgs e)
        {
            this.Image = new Bitmap(new Bitmap(System.IO.Path.Combine(URL, "imgs", "btnnormal.png")), this.Width, this.Height); ;
        }

        private void ctrButton_MouseDown(object sender, MouseEventArgs e)
        {
            this.Image = new Bitmap(new Bitmap(System.IO.Path.Combine(URL, "imgs", "btnpress.png")), this.Width, this.Height); ;
        }

        private void ctrButton_MouseUp(object sender, MouseEventArgs e)
        {
            // Release switches back to the hover image, not the normal one, because the pointer is
            // still over the button.
            this.Image = new Bitmap(new Bitmap(System.IO.Path.Combine(URL, "imgs", "btnsobre.png")), this.Width, this.Height); ;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager Resources = new System.ComponentModel.ComponentResourceManager(typeof(ctrButton));
            this.SuspendLayout();
            this.FlatAppearance.BorderSize = 0;
            this.Image = (System.Drawing.Image)Resources.GetObject("$this.Image");
            this.MouseLeave += new System.EventHandler(this.ctrButton_MouseLeave);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.ctrButton_MouseMove);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ctrButton_MouseDown);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ctrButton_MouseUp);
            this.SizeChanged += new System.EventHandler(this.ctrButton_SizeChanged);
            this.ResumeLayout(false);

        }
   
    }
}
