using System.ComponentModel;
using System.Windows.Forms;

namespace modControles
{
    /// <summary>The maker's panel with a background picture (016's prescription screen).</summary>
    public class ctrPanel : Panel
    {
        public enum TipoImagen { Estirar }

        private TipoImagen tipo;

        public ctrPanel(IContainer container)
        {
            container.Add(this);
        }

        /// <summary>How the background picture is laid: Estirar stretches it over the panel.</summary>
        public TipoImagen TIPOIMAGEN
        {
            get { return tipo; }
            set
            {
                tipo = value;
                BackgroundImageLayout = ImageLayout.Stretch;
            }
        }
    }
}
