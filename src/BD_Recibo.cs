using Obj_Compras;
using System;
using System.Collections.Generic;
using Util;

namespace SIC
{
    public class BD_Recibo
    {
        System.Data.SqlClient.SqlConnection con = null;
        public BD_Recibo()
        {

        }

        public BD_Recibo(System.Data.SqlClient.SqlConnection con)
        {
            this.con = con;
        }

        /// <summary>
        /// Envía un recibo de las mercaderías entregadas a un adquirente
        /// </summary>
        /// <param name="eml">Objeto email</param>
        /// <param name="documento">DTE que contiene el recibo de mercaderías</param>
        internal void enviarReciboMercaderias(Email eml, object documento)
        {
            // The work runs on a new thread, so this method returns before the email is sent and
            // nothing raised inside reaches the caller: a failure is shown in a message from here.
            new System.Threading.Thread(() =>
            {
                try
                {
                    Obj_Recibos recibo = new Obj_Recibos();
                    Obj_OtrosDocumentos documentoOtrosDocumentos = null;
                    Obj_Factura documentoFactura = null;

                    // The type must match exactly; a subclass or any other type leaves an empty
                    // Obj_Recibos in place and nothing is saved afterwards.
                    if (documento.GetType() == typeof(Obj_OtrosDocumentos))
                    {
                        documentoOtrosDocumentos = (Obj_OtrosDocumentos)documento;
                        // The flag is set on the caller's object before sending; if the email or
                        // the save fails, the catch below clears it again.
                        documentoOtrosDocumentos.ReciboMercaderias.ReciboEnviado = true;
                        recibo = documentoOtrosDocumentos.ReciboMercaderias;
                    }
                    else if (documento.GetType() == typeof(Obj_Factura))
                    {
                        documentoFactura = (Obj_Factura)documento;
                        documentoFactura.ReciboMercaderias.ReciboEnviado = true;
                        recibo = documentoFactura.ReciboMercaderias;
                    }

                    EmailMensaje msg = new EmailMensaje();
                    msg.De = new System.Net.Mail.MailAddress(eml.EmailConfig.UsuarioMail, "Sistema de Facturación");
                    // The recipient comes from the receipt itself. A malformed address throws
                    // here, before anything is sent.
                    msg.Para = new List<System.Net.Mail.MailAddress> { new System.Net.Mail.MailAddress(recibo.EmailDestinatario.ToString()) };
                    msg.Asunto = "Recibo electrónico de las mercaderías entregadas o servicios prestados " + recibo.IDEnvioRecibo;
                    msg.Mensaje = "Se adjunta acuse de recibo:\n" +
                        "Rut del emisor del recibo: " + recibo.RutEmisorRecibo + "\nRut del receptor del recibo: " + recibo.RutReceptorRecibo + "\n" +
                        "Estado de Recepción: Las mercaderías o servicios prestados se han recibido" + "\n\n" +
                        "\nEste es un correo generado automáticamente por el sistema.";

                    //En el mensaje se pone de forma separada el email que será visible dond se responderan. Usado para cuando se el EmailEmisor tiene correo no valido
                    if (S_NivelAcceso.Usuario.Email.ToString() != string.Empty)
                        msg.ResponderA = new List<System.Net.Mail.MailAddress> { new System.Net.Mail.MailAddress(S_NivelAcceso.Usuario.Email.ToString()) };

                    // The receipt XML is attached as a file named by IDEnvioRecibo, so the subject
                    // and the attachment carry the same identifier.
                    msg.Adjuntos = new List<EmailAdjunto>
                        {
                            new EmailAdjunto{ Adjunto = recibo.ReciboXML.ToString().GetBytesDesdeString(), NombreArchivo = "ReciboMercaderia_" + recibo.IDEnvioRecibo + ".xml" }
                        };

                    eml.EnviarEmail(msg);

                    // The connection from the constructor is reused; otherwise one is fetched and
                    // kept in the field, so later calls on this instance use it too.
                    if (con == null)
                        con = S_ConexionBD.getConexion();

                    // The sent state is saved only when EnviarEmail returns without throwing. At
                    // most one of these two branches runs.
                    if (documentoOtrosDocumentos != null)
                        new BD_OtrosDocumentos(con).setDocumentoEnvioRecibo(documentoOtrosDocumentos);

                    if (documentoFactura != null)
                        new BD_Factura(con).setFacturaEnvioRecibo(documentoFactura);
                }
                catch (Exception ex)
                {
                    if (documento is Obj_OtrosDocumentos) ((Obj_OtrosDocumentos)documento).ReciboMercaderias.ReciboEnviado = false;
                    else if (documento is Obj_Factura) ((Obj_Factura)documento).ReciboMercaderias.ReciboEnviado = false;
                    new Mensaje(TipoMensaje.Error, "Error al enviar el recibo de mercaderías.", ex, null);
                }
            }).Start();
        }
    }
}
