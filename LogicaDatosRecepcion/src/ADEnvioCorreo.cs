using System;
using System.Net.Mail;

namespace LogicaDatosRecepcion
{
    /// <summary>
    /// Sends a notice by mail through the SMTP server servidorcorreos: to the first address, with a
    /// hidden copy to the second and copies to the ';'-separated list cc; the file ruta_archivo is
    /// attached when one is given. Returns "OK" or the error's message.
    /// </summary>
    public class ADEnvioCorreo
    {
        public string servidorcorreos;

        public string EnviarCorreo(string para, string cco, string cc, string asunto, string mensaje, string ruta_archivo)
        {
            try
            {
                MailMessage correo = new MailMessage(para, para, asunto, mensaje);
                correo.IsBodyHtml = true;
                if (!cco.Equals(""))
                    correo.Bcc.Add(cco);
                foreach (string copia in cc.Split(';'))
                    if (!copia.Equals(""))
                        correo.CC.Add(copia);
                if (!ruta_archivo.Equals(""))
                    correo.Attachments.Add(new Attachment(ruta_archivo, System.Net.Mime.MediaTypeNames.Application.Octet));
                SmtpClient smtp = new SmtpClient(servidorcorreos);
                smtp.Credentials = System.Net.CredentialCache.DefaultNetworkCredentials;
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
