using System;
using System.Configuration;

namespace EasySoft.Util
{
    /// <summary>
    /// The program's parameters (connection strings, folders, addresses), keyed by application and key.
    /// They are read from the running program's configuration: appSettings key "APLICACION/CLAVE".
    /// </summary>
    public static class AccessPoint
    {
        public static string GetParametro(string aplicacion, string clave)
        {
            string nombre = aplicacion + "/" + clave;
            string valor = ConfigurationManager.AppSettings[nombre];
            if (valor == null)
                throw new ConfigurationErrorsException("No se encuentra el parámetro " + nombre + " en la configuración.");
            return valor;
        }
    }
}
