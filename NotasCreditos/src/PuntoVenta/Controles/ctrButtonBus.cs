/*
 * A flat, borderless button that shows a hover image from imgs\lupasobre1.png under the startup
 * folder on mouse move and mouse up, and its resource image "$this.Image" on resize, mouse leave,
 * mouse down and focus loss, each scaled two pixels smaller than the button.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
namespace PuntoVenta.Controles
{
    public partial class ctrButtonBus : Button
    {
        public ctrButtonBus()
            : base()
        {
            InitializeComponent();
        }

        private void ctrButton_SizeChanged(object sender, EventArgs e)
        {
            // Reloading the resource first makes the scale start from the stored image rather than
            // an earlier scaled copy; a 40x30 button gets a 38x28 bitmap.
            this.Image = (System.Drawing.Image)(resources.GetObject("$this.Image"));
            this.Image = (Image)new Bitmap(this.Image, this.Width - 2, this.Height - 2);
        }

        private void ctrButton_MouseMove(object sender, MouseEventArgs e)
        {
            // The file bitmap is only needed to make the scaled copy, so the using block frees it,
            // and the replaced image is freed once the new one is set.
            using (Image hover = new Bitmap(URL + "\\imgs\\lupasobre1.png"))
            {
                Image old = this.Image;
                this.Image = (Image)new Bitmap(hover, this.Width - 2, this.Height - 2);
                if (old != null) old.Dispose();
            }
        }

        private void ctrButton_MouseLeave(object sender, EventArgs e)
        {
            this.Image = (System.Drawing.Image)(resources.GetObject("$this.Image"));
            this.Image = (Image)new Bitmap(this.Image, this.Width - 2, this.Height - 2);
        }

        private void ctrButton_MouseDown(object sender, MouseEventArgs e)
        {
            this.Image = (System.Drawing.Image)(resources.GetObject("$this.Image"));
            this.Image = (Image)new Bitmap(this.Image, this.Width - 2, this.Height - 2);
        }

        private void ctrButton_MouseUp(object sender, MouseEventArgs e)
        {
            // After a release the pointer is still over the button, so the hover image comes back
            // after mouse down swapped it out.
            this.Image = (Image)new Bitmap((Image)new Bitmap(URL + "\\imgs\\lupasobre1.png"), this.Width - 2, this.Height - 2);
        }

        private void ctrButtonBus_Paint(object sender, PaintEventArgs e)
        {

        }

        private void ctrButtonBus_Leave(object sender, EventArgs e)
        {
            this.Image = (System.Drawing.Image)(resources.GetObject("$this.Image"));
            this.Image = (Image)new Bitmap(this.Image, this.Width - 2, this.Height - 2);
        }
    }
}
