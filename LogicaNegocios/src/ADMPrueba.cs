using EasySoft.Util;

namespace LogicaNegocios
{
    public class ADMPrueba
    {
        /// <summary>
        /// Returns the raw "CONEXIONBDDPM" parameter of the "PlanMercadeo" application.
        /// </summary>
        public string ObtenerConexion()
        {
            string strConexion;
            strConexion = AccessPoint.GetParametro("PlanMercadeo", "CONEXIONBDDPM");

            return strConexion;
        }
    }
}
