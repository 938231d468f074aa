/*
 * Returns the value AccessPoint.GetParametro reads for the "PlanMercadeo"/"CONEXIONBDDPM" keys,
 * without building any data-access object.
 */
using EasySoft.Util;

namespace LogicaNegocios
{
    public class ADMPrueba
    {
        public string ObtenerConexion()
        {
            return AccessPoint.GetParametro("PlanMercadeo", "CONEXIONBDDPM");
        }
    }
}
