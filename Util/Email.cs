using System.Collections.Generic;
using System.Net.Mail;

namespace Util
{
    public class EmailConfig
    {
        public string UsuarioMail { get; set; }
    }

    public class EmailMensaje
    {
        public MailAddress De { get; set; }
        public List<MailAddress> Para { get; set; }
        public string Asunto { get; set; }
        public string Mensaje { get; set; }
    }

    /// <summary>
    /// Envio de correos por el servidor SMTP configurado en la aplicacion (system.net/mailSettings).
    /// </summary>
    public class Email
    {
        public EmailConfig EmailConfig { get; set; }

        public void EnviarEmail(EmailMensaje mensaje)
        {
            using (MailMessage correo = new MailMessage())
            using (SmtpClient smtp = new SmtpClient())
            {
                correo.From = mensaje.De;
                foreach (MailAddress para in mensaje.Para) correo.To.Add(para);
                correo.Subject = mensaje.Asunto;
                correo.Body = mensaje.Mensaje;
                smtp.Send(correo);
            }
        }
    }
}
