/*
 * Sends mail by SMTP and reads unread inbox mail by IMAP for the account in EmailConfig,
 * authenticating both with an OAuth 2 bearer token (XOAUTH2). The token is fetched with a
 * client-credentials request and kept on the instance, so every send or read on the same Email
 * object reuses it. EmailMensaje and EmailAdjunto carry messages both ways: EnviarEmail turns one
 * into a MIME message, and GetEmails builds them from the inbox.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Net.Mail;
using System.Threading.Tasks;
using System.Web.Script.Serialization;
using MailKit;
using MailKit.Net.Imap;
using MailKit.Search;
using MailKit.Security;
using MimeKit;

namespace Util
{
    /// <summary>
    /// Cuenta de correo: servidores, usuario y la aplicacion (client credentials) con que inicia sesion.
    /// </summary>
    public class EmailConfig
    {
        public string UsuarioMail { get; set; }
        public string Servidor { get; set; }
        public int PuertoImap { get; set; }
        public int PuertoSmtp { get; set; }
        public string UrlToken { get; set; }
        public string ClientId { get; set; }
        public string ClientSecret { get; set; }
    }

    public class EmailMensaje
    {
        public MailAddress De { get; set; }
        public List<MailAddress> Para { get; set; } = new List<MailAddress>();
        public List<MailAddress> ResponderA { get; set; } = new List<MailAddress>();
        public string Asunto { get; set; }
        public string Mensaje { get; set; }
        public List<EmailAdjunto> Adjuntos { get; set; } = new List<EmailAdjunto>();
    }

    public class EmailAdjunto
    {
        public byte[] Adjunto { get; set; }
        public string NombreArchivo { get; set; }
    }

    /// <summary>
    /// Correo con inicio de sesion OAuth 2 (client credentials): envia por SMTP y lee la bandeja de
    /// entrada por IMAP, ambos con el token (XOAUTH2).
    /// </summary>
    public class Email
    {
        public EmailConfig EmailConfig { get; set; }
        /// <summary>
        /// Null until a token request succeeds; ValidarConexionOAuth clears it first, so a rejected
        /// request never leaves an older token in place.
        /// </summary>
        private string token;

        /// <summary>
        /// Pide el token al servicio de inicio de sesion; si lo rechaza lanza su respuesta.
        /// </summary>
        public async Task<string> ValidarConexionOAuth()
        {
            token = null;
            using (HttpClient http = new HttpClient())
            {
                HttpResponseMessage r = await http.PostAsync(EmailConfig.UrlToken, new FormUrlEncodedContent(new Dictionary<string, string> {
                    { "grant_type", "client_credentials" }, { "client_id", EmailConfig.ClientId }, { "client_secret", EmailConfig.ClientSecret } })).ConfigureAwait(false);
                // The body is parsed as JSON before the status is checked, so the error fields of
                // a rejected request can go into the exception text.
                Dictionary<string, object> json = new JavaScriptSerializer().Deserialize<Dictionary<string, object>>(await r.Content.ReadAsStringAsync().ConfigureAwait(false));
                // For example, a rejection that carries error and error_description gives the
                // prefix followed by both; with no error key, the status name, such as
                // Unauthorized, is used instead.
                if (!r.IsSuccessStatusCode || !json.ContainsKey("access_token"))
                    throw new Exception("Inicio de sesión rechazado: " + (json.ContainsKey("error") ? json["error"] + " " + json["error_description"] : r.StatusCode.ToString()));
                token = json["access_token"].ToString();
            }
            return "Sesión iniciada para " + EmailConfig.UsuarioMail;
        }

        private void IniciarSesion()
        {
            // A token is requested only when none is held. Task.Run starts the request on a pool
            // thread, so its awaits never need the caller's thread, which GetResult blocks until
            // the token arrives or the exception is rethrown.
            if (token == null) Task.Run(() => ValidarConexionOAuth()).GetAwaiter().GetResult();
        }

        public void EnviarEmail(EmailMensaje mensaje)
        {
            IniciarSesion();
            using (MailMessage correo = new MailMessage())
            using (MailKit.Net.Smtp.SmtpClient smtp = new MailKit.Net.Smtp.SmtpClient())
            {
                correo.From = mensaje.De;
                foreach (MailAddress para in mensaje.Para) correo.To.Add(para);
                foreach (MailAddress r in mensaje.ResponderA) correo.ReplyToList.Add(r);
                correo.Subject = mensaje.Asunto;
                correo.Body = mensaje.Mensaje;
                // Each attachment wraps its byte array in a new stream, which is released when the
                // MailMessage is disposed.
                foreach (EmailAdjunto a in mensaje.Adjuntos) correo.Attachments.Add(new Attachment(new MemoryStream(a.Adjunto), a.NombreArchivo));
                // Auto lets MailKit choose between implicit TLS and STARTTLS from the port and
                // from what the server offers.
                smtp.Connect(EmailConfig.Servidor, EmailConfig.PuertoSmtp, SecureSocketOptions.Auto);
                smtp.Authenticate(new SaslMechanismOAuth2(EmailConfig.UsuarioMail, token));
                smtp.Send(MimeMessage.CreateFromMailMessage(correo));
                smtp.Disconnect(true);
            }
        }

        /// <summary>
        /// Mensajes no leidos de la bandeja de entrada, con sus adjuntos; quedan marcados como leidos.
        /// </summary>
        public async Task<List<EmailMensaje>> GetEmails()
        {
            IniciarSesion();
            List<EmailMensaje> mensajes = new List<EmailMensaje>();
            using (ImapClient imap = new ImapClient())
            {
                await imap.ConnectAsync(EmailConfig.Servidor, EmailConfig.PuertoImap, SecureSocketOptions.Auto);
                await imap.AuthenticateAsync(new SaslMechanismOAuth2(EmailConfig.UsuarioMail, token));
                // ReadWrite access is needed so the Seen flag can be set below.
                await imap.Inbox.OpenAsync(FolderAccess.ReadWrite);
                foreach (UniqueId id in await imap.Inbox.SearchAsync(SearchQuery.NotSeen))
                {
                    MimeMessage m = await imap.Inbox.GetMessageAsync(id);
                    // De is the first From mailbox, or null; Mensaje is the plain-text body, which
                    // is null when the message has no text part.
                    EmailMensaje e = new EmailMensaje { De = m.From.Mailboxes.Select(Direccion).FirstOrDefault(), Asunto = m.Subject, Mensaje = m.TextBody };
                    e.Para = m.To.Mailboxes.Select(Direccion).ToList();
                    e.ResponderA = m.ReplyTo.Mailboxes.Select(Direccion).ToList();
                    // Only MIME parts are taken, so attached messages are skipped; DecodeTo undoes
                    // the transfer encoding and yields the file's raw bytes.
                    foreach (MimePart p in m.Attachments.OfType<MimePart>())
                        using (MemoryStream ms = new MemoryStream())
                        {
                            p.Content.DecodeTo(ms);
                            e.Adjuntos.Add(new EmailAdjunto { Adjunto = ms.ToArray(), NombreArchivo = p.FileName });
                        }
                    mensajes.Add(e);
                    // Each message is flagged Seen right after it is read. If a later message
                    // fails, the earlier ones are already marked, but the list that holds them is
                    // lost with the exception.
                    await imap.Inbox.AddFlagsAsync(id, MessageFlags.Seen, true);
                }
                await imap.DisconnectAsync(true);
            }
            return mensajes;
        }

        private static MailAddress Direccion(MailboxAddress a)
        {
            // MailAddress rejects an address it cannot parse, so one malformed header fails the
            // whole read.
            return new MailAddress(a.Address, a.Name);
        }
    }
}
