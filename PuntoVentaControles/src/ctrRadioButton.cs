/*
 * Draws a radio button with custom images by placing a 15×15 PictureBox near its left edge and
 * swapping that box's image. It uses four embedded resource images, chosen by Checked and by
 * whether the pointer is over the control. Mouse handlers are attached both to the radio button
 * and to the picture box, because pointer events over the box go to the box and not to its parent.
 * CheckedChanged and MouseLeave restore the non-hover image for the current state.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace PuntoVenta.Controles
{
    public class ctrRadioButton : RadioButton 
    {
        private System.ComponentModel.IContainer components;
        private PictureBox pictureBox1;
        /// <summary>
        /// Read by every handler. It loads from the same type's resources as the local manager in
        /// InitializeComponent.
        /// </summary>
        private System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ctrRadioButton));

        public ctrRadioButton() : base()
        {
            this.InitializeComponent();
        }

        protected override void OnPaint(PaintEventArgs pe)
        {
            base.OnPaint(pe);
        }

        private void ctrRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            // These handlers are attached only to this control, so sender is always this instance.
            if (((RadioButton)sender).Checked)
            {
                pictureBox1.Image = (Image)resources.GetObject("rbselect");
            }
            else
            {
                pictureBox1.Image = (Image)resources.GetObject("rbnormal");
            }
        }

        private void ctrRadioButton_MouseMove(object sender, MouseEventArgs e)
        {
            if (((RadioButton)sender).Checked)
            {
                pictureBox1.Image = (Image)resources.GetObject("rbselecthover");
            }
            else
            {
                pictureBox1.Image = (Image)resources.GetObject("rbhover");
            }
        }

        private void ctrRadioButton_MouseLeave(object sender, EventArgs e)
        {
            if (((RadioButton)sender).Checked)
            {
                pictureBox1.Image = (Image)resources.GetObject("rbselect");
            }
            else
            {
                pictureBox1.Image = (Image)resources.GetObject("rbnormal");
            }
        }

        private void pictureBox1_Click(object sender, EventArgs e)
        {
            // Clicks on the image only ever check, never uncheck, matching radio behavior. Setting
            // Checked raises CheckedChanged, which swaps to the selected image.
            if (!this.Checked) { this.Checked = true; }
        }

        private void pictureBox1_MouseMove(object sender, MouseEventArgs e)
        {
            // Here sender is the picture box, so the state is read from this control directly.
            if (Checked)
            {
                pictureBox1.Image = (Image)resources.GetObject("rbselecthover");
            }
            else
            {
                pictureBox1.Image = (Image)resources.GetObject("rbhover");
            }
        }

        private void pictureBox1_MouseLeave(object sender, EventArgs e)
        {
            if (Checked)
            {
                pictureBox1.Image = (Image)resources.GetObject("rbselect");
            }
            else
            {
                pictureBox1.Image = (Image)resources.GetObject("rbnormal");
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
        /// Adds pictureBox1 to this control's Controls, so its Location is relative to the radio
        /// button. It also sets the starting unchecked image.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager Resources = new System.ComponentModel.ComponentResourceManager(typeof(ctrRadioButton));
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.pictureBox1.Image = (System.Drawing.Image)Resources.GetObject("rbnormal");
            this.pictureBox1.Location = new System.Drawing.Point(0, 3);
            this.pictureBox1.Margin = new System.Windows.Forms.Padding(0);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(15, 15);
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            this.pictureBox1.MouseLeave += new System.EventHandler(this.pictureBox1_MouseLeave);
            this.pictureBox1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pictureBox1_MouseMove);
            this.pictureBox1.Click += new System.EventHandler(this.pictureBox1_Click);
            // 
            // ctrRadioButton
            // 
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.pictureBox1);
            this.Size = new System.Drawing.Size(105, 17);
            this.UseVisualStyleBackColor = false;
            this.MouseLeave += new System.EventHandler(this.ctrRadioButton_MouseLeave);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.ctrRadioButton_MouseMove);
            this.CheckedChanged += new System.EventHandler(this.ctrRadioButton_CheckedChanged);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);

        }

    }
}
