/*
 * A radio button whose indicator is a 15x15 picture box showing one of four resource images:
 * rbnormal or rbselect at rest, and rbhover or rbselecthover under the pointer, picked by the
 * checked state. Handlers on both the button and the picture box keep the image in step, because
 * the pointer can be over either one.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace PuntoVenta.Controles
{
    public partial class ctrRadioButton : RadioButton
    {
        public ctrRadioButton() : base()
        {
            InitializeComponent();
        }

        protected override void OnPaint(PaintEventArgs pe)
        {
            base.OnPaint(pe);
        }

        private void ctrRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            // This handler is attached only to this control's own CheckedChanged, so sender is
            // this button.
            if (((RadioButton)sender).Checked)
                pictureBox1.Image = (System.Drawing.Image)(resources.GetObject("rbselect"));
            else
                pictureBox1.Image = (System.Drawing.Image)(resources.GetObject("rbnormal"));
        }

        private void ctrRadioButton_MouseMove(object sender, MouseEventArgs e)
        {
            if (((RadioButton)sender).Checked)
                pictureBox1.Image = (System.Drawing.Image)(resources.GetObject("rbselecthover"));
            else
                pictureBox1.Image = (System.Drawing.Image)(resources.GetObject("rbhover"));
        }

        private void ctrRadioButton_MouseLeave(object sender, EventArgs e)
        {
            if (((RadioButton)sender).Checked)
                pictureBox1.Image = (System.Drawing.Image)(resources.GetObject("rbselect"));
            else
                pictureBox1.Image = (System.Drawing.Image)(resources.GetObject("rbnormal"));
        }

        private void pictureBox1_Click(object sender, EventArgs e)
        {
            // The picture box takes clicks over the indicator, so it checks the button itself. The
            // CheckedChanged handler then sets the image, and a checked button is never unchecked
            // here.
            if (!this.Checked)
                this.Checked = true;
        }

        private void pictureBox1_MouseMove(object sender, MouseEventArgs e)
        {
            // Sender here is the picture box, so the state comes from this.Checked.
            if (this.Checked)
                pictureBox1.Image = (System.Drawing.Image)(resources.GetObject("rbselecthover"));
            else
                pictureBox1.Image = (System.Drawing.Image)(resources.GetObject("rbhover"));
        }

        private void pictureBox1_MouseLeave(object sender, EventArgs e)
        {
            if (this.Checked)
                pictureBox1.Image = (System.Drawing.Image)(resources.GetObject("rbselect"));
            else
                pictureBox1.Image = (System.Drawing.Image)(resources.GetObject("rbnormal"));
        }
    }
}
