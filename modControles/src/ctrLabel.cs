using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace modControles
{
    /// <summary>The maker's label (016's screens), coloured by its kind.</summary>
    public class ctrLabel : Label
    {
        public enum ColorLabel { Personalizado, azul, Azul, EtiquetaDatosObligatorios }

        private ColorLabel color = ColorLabel.Personalizado;

        public ctrLabel(IContainer container)
        {
            container.Add(this);
        }

        /// <summary>Blue labels, red for the data a screen requires; Personalizado keeps the colour the designer sets.</summary>
        public ColorLabel ASIGNARCOLOR
        {
            get { return color; }
            set
            {
                color = value;
                if (value == ColorLabel.azul || value == ColorLabel.Azul)
                    ForeColor = Color.Blue;
                else if (value == ColorLabel.EtiquetaDatosObligatorios)
                    ForeColor = Color.DarkRed;
            }
        }
    }
}
