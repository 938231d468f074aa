namespace PuntoVenta.Controles
{
    partial class ctrButtonBus
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ctrButtonBus));
        private string URL = System.Windows.Forms.Application.StartupPath;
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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ctrButtonBus));
            this.SuspendLayout();
            // 
            // ctrButtonBus
            // 
            this.FlatAppearance.BorderSize = 0;
            this.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.Image = ((System.Drawing.Image)(resources.GetObject("$this.Image")));
            this.MouseLeave += new System.EventHandler(this.ctrButton_MouseLeave);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.ctrButtonBus_Paint);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.ctrButton_MouseMove);
            this.Leave += new System.EventHandler(this.ctrButtonBus_Leave);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ctrButton_MouseDown);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ctrButton_MouseUp);
            this.SizeChanged += new System.EventHandler(this.ctrButton_SizeChanged);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
