/*
 * Passes the SMTP host, sender, recipient, copy, subject and body unchanged to an ADEnvioCorreo
 * built without configuration keys, and returns its string.
 */
using LogicaDatos;

namespace LogicaNegocios
{
    public class ADMEnvioCorreo
    {
        ADEnvioCorreo adEnvioCorreo = new ADEnvioCorreo();

        public string EnviarCorreo(string IP_Smtp, string correoDE, string correoPARA, string CC, string Asunto, string Mensaje)
        {
            return adEnvioCorreo.EnviarCorreo(IP_Smtp, correoDE, correoPARA, CC, Asunto, Mensaje);
        }
    }
}
