using System;
using System.Net.Mail;

namespace LogicaDatos
{
    /// <summary>Sends the plans' notices by mail through the SMTP server that the caller names.</summary>
    public class ADEnvioCorreo
    {
        /// <summary>
        /// Asunto is the subject and Mensaje the HTML body; CC may hold several addresses separated by ';'.
        /// Returns "OK", or the error's message.
        /// </summary>
        public string EnviarCorreo(string IP_Smtp, string correoDE, string correoPARA, string CC, string Asunto, string Mensaje)
        {
            try
            {
                MailMessage correo = new MailMessage(correoDE, correoPARA, Asunto, Mensaje);
                correo.IsBodyHtml = true;
                foreach (string copia in (CC ?? "").Split(';'))
                    if (copia.Trim().Length > 0)
                        correo.CC.Add(copia.Trim());
                SmtpClient smtp = new SmtpClient(IP_Smtp);
                smtp.Send(correo);
                return "OK";
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }
    }
}
