/*
 * Pairs a success flag with a Notas text, both set by the constructor.
 */
namespace LogicaNegociosPV.Proxy.Clases.Seguros
{
    public class clsRespConfirm
    {
        public bool Exitoso;
        public string Notas;

        public clsRespConfirm(bool exitoso, string notas)
        {
            Exitoso = exitoso;
            Notas = notas;
        }
    }
}
