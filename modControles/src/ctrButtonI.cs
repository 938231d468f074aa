using System.ComponentModel;
using System.Windows.Forms;

namespace modControles
{
    /// <summary>The maker's button with a picture (016's screens); its picture comes from the form's resources.</summary>
    public class ctrButtonI : Button
    {
        public enum TipoImagen { Aceptar, aceptar, cancelar, Salir, salir_comp, IMAGEN_SALIR_SINFONDO, Guardar, IMAGEN_GRABAR, Nuevo, Add, PlusGreen, Buscar, Pagar, que_atras, fletxa_izq_aspaviva, CHEQUE_CAJA, CONVENIO, CREDITO_NORMAL, FORMA_BONOS, FORMA_CORPORATIVO, FORMA_NOTAS_CREDITO, FORMA_RETENCION }

        public ctrButtonI(IContainer container)
        {
            container.Add(this);
        }

        /// <summary>The kind of button, as the designers name it.</summary>
        public TipoImagen TIPOIMAGEN { get; set; }
    }
}
