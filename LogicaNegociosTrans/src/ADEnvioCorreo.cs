/*
 * Sends one HTML email with one file attached, through the SMTP host named by a configuration
 * parameter, using the process's default network credentials. Success returns "OK"; any failure
 * returns the exception's message instead of throwing.
 */
using System;
using System.Net.Mail;

public class ADEnvioCorreo
{

    public string EnviarCorreo(string correoDE, string correoPARA, string CC, string Asunto, string Mensaje, string ruta_archivo)
    {
        try
        {
            System.Net.Mail.MailMessage correo;

            // Asunto is the subject and Mensaje the body; IsBodyHtml below makes the body render
            // as HTML rather than plain text.
            correo = new System.Net.Mail.MailMessage(correoDE, correoPARA, Asunto, Mensaje);
            correo.IsBodyHtml = true;
            // The file is attached as generic binary data; an unreadable path throws here and ends
            // in the outer catch.
            System.Net.Mail.Attachment archivo_adjunto = new System.Net.Mail.Attachment(ruta_archivo, System.Net.Mime.MediaTypeNames.Application.Octet);
            correo.Attachments.Add(archivo_adjunto);

            if (!CC.Equals(""))
            {
                string[] copias = CC.Split(';');
                for (int i = 0; i < copias.Length; i++)
                {
                    if (!copias[i].Equals(""))
                        correo.CC.Add(copias[i]);
                }
            }

            System.Net.Mail.SmtpClient smtp = new System.Net.Mail.SmtpClient(EasySoft.Util.AccessPoint.GetParametro("PUNTOVENTA", "SERVIDORCORREO"));


            smtp.Credentials = System.Net.CredentialCache.DefaultNetworkCredentials;
            try
            {
                smtp.Send(correo);
                return "OK";
            }

            catch (System.Net.Mail.SmtpFailedRecipientsException ex)
            {
                return ex.Message;
            }

            catch (System.Exception ex)
            {
                return ex.Message;
            }






        }
        catch (Exception ex)
        {
            return ex.Message;

        }
    }
}
