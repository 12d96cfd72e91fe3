/*
 * Exercises the download of tax documents from mail. One test sends a mail carrying one valid
 * envelope, one broken XML and one signed envelope that was altered afterwards, runs the automatic
 * download, and then polls the database and mailboxes for the results. The outcome depends on the
 * clock: outside working hours nothing is loaded and the mail stays in the billing inbox. Valor
 * reads the first cell of a parameterised query. The second test checks the message shown for a
 * mail without XML attachments.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Net.Mail;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Util;
using Xunit;

namespace SIC.Tests
{
    /// <summary>
    /// Descarga automática de los DTE del correo de facturación (BD_EnvioDTE.cargarEnvioXMLAuto, de 08:00 a 18:00)
    /// y carga de los envíos adjuntos a un correo (cargarEnvioXMLEmail).
    /// </summary>
    public class DescargaDteTests
    {
        public DescargaDteTests() { Sesion.Iniciar(); }

        private static object Valor(string sql, string v)
        {
            // Returns null when there are no rows, so the absence of a row can be asserted.
            DataTable t = Sesion.Consulta(sql, v);
            return t.Rows.Count == 0 ? null : t.Rows[0][0];
        }

        /// <summary>El proveedor manda al correo de facturación un envío y un XML roto; la descarga los lee solo dentro del horario.</summary>
        [Fact]
        public void DescargaCargaElEnvioDelCorreoYAvisaASoporteDelXmlRoto_SoloEnHorario()
        {
            // One id makes the file names and subject unique to this run, so polling cannot match
            // mail or rows left by earlier runs.
            string id = Guid.NewGuid().ToString("N"), envio = "descarga" + id + ".xml", roto = "roto" + id + ".xml", alterado = "alterado" + id + ".xml", asunto = "Envío DTE " + id;
            string folio = new Random().Next(100000, 999999).ToString();
            // Starts from the system mail settings and swaps in the supplier's account, so the
            // mail is sent as the supplier.
            Email proveedor = SICHelper.GetEmailConfigSistema();
            proveedor.EmailConfig.UsuarioMail = "proveedor@empresa.example";
            proveedor.EmailConfig.ClientId = "sic-proveedor";
            proveedor.EmailConfig.ClientSecret = "proveedor-secreto";
            proveedor.EnviarEmail(new EmailMensaje { De = new MailAddress("proveedor@empresa.example"), Para = { new MailAddress("facturacion@empresa.example") }, Asunto = asunto, Mensaje = "DTE",
                Adjuntos = { new EmailAdjunto { Adjunto = File.ReadAllBytes(EnvioDteTests.Envio("76111222-8", EnvioDteTests.Factura("504"))), NombreArchivo = envio },
                    new EmailAdjunto { Adjunto = Encoding.UTF8.GetBytes("<EnvioDTE>"), NombreArchivo = roto },
                    // firmado y luego cambiado su monto total: su firma ya no corresponde
                    new EmailAdjunto { Adjunto = Encoding.UTF8.GetBytes(File.ReadAllText(EnvioDteTests.Envio("76111222-8", EnvioDteTests.Factura(folio))).Replace("<MntTotal>32130<", "<MntTotal>92130<")), NombreArchivo = alterado } } });
            // Gives the mail time to arrive before the download reads the inbox.
            Thread.Sleep(2000);
            new BD_EnvioDTE().cargarEnvioXMLAuto();

            TimeSpan ahora = DateTime.Now.TimeOfDay;
            // Outside 08:00–18:00 (the bounds themselves count as inside) the download loads
            // nothing. The mail is still in the billing inbox, and no envelope row exists.
            if (ahora < new TimeSpan(8, 0, 0) || ahora > new TimeSpan(18, 0, 0))
            {
                Thread.Sleep(3000);
                Assert.Contains(EmailTests.Esperar(SICHelper.GetEmailConfigFacturacion(), asunto), m => m.Asunto == asunto);
                Assert.Null(Valor("select 1 from envio_dte where nombre_archivo = @v", envio));
                return;
            }
            string respuesta = "select r.enviada from envio_dte e join respuesta_dte r on r.cod_respuesta = e.cod_respuesta where e.nombre_archivo = @v";
            // Polls up to 80 times every 250 ms, about 20 s, until the envelope's response is
            // marked as sent. true.Equals also handles null while the row is still missing.
            for (int i = 0; i < 80 && !true.Equals(Valor(respuesta, envio)); i++) Thread.Sleep(250);
            Assert.Equal(true, Valor(respuesta, envio));
            Assert.Equal(504m, Valor("select f.numero_factura from factura f join envio_dte e on e.cod_enviodte = f.cod_enviodte where e.nombre_archivo = @v", envio));
            List<EmailAdjunto> acuses = new List<EmailAdjunto>();
            // Reads the supplier's inbox up to 60 times, sleeping 250 ms after each read.
            // Attachments from every read are collected until one names the envelope's file, which
            // is the acknowledgement sent back.
            for (int i = 0; i < 60 && !acuses.Any(a => Utilidades.GetStringDesdeBytes(a.Adjunto).Contains(envio)); i++, Thread.Sleep(250)) acuses.AddRange(proveedor.GetEmails().Result.SelectMany(m => m.Adjuntos));
            Assert.Contains(acuses, a => Utilidades.GetStringDesdeBytes(a.Adjunto).Contains(envio));
            Email soporte = SICHelper.GetEmailConfigSistema();
            soporte.EmailConfig.UsuarioMail = "soporte@empresa.example";
            soporte.EmailConfig.ClientId = "sic-soporte";
            soporte.EmailConfig.ClientSecret = "soporte-secreto";
            string aviso = "Error en el proceso de EnvioDTE, adjunto: " + roto;
            string avisoAlterado = "Error en el proceso de EnvioDTE, adjunto: " + alterado;
            List<EmailMensaje> avisos = EmailTests.Esperar(soporte, aviso);
            // The two notices may arrive in either order, so the second is waited for only if the
            // first wait did not bring it.
            if (!avisos.Any(m => m.Asunto == avisoAlterado)) avisos.AddRange(EmailTests.Esperar(soporte, avisoAlterado));
            // The notice for the broken XML carries 3 attachments. The notice for the altered
            // envelope explains a signature failure, and its folio never becomes an invoice.
            Assert.Equal(3, avisos.Single(m => m.Asunto == aviso).Adjuntos.Count);
            Assert.Contains("firma", avisos.Single(m => m.Asunto == avisoAlterado).Mensaje);
            Assert.Null(Valor("select 1 from factura where numero_factura = @v", folio));
        }

        [Fact]
        public void CorreoSinAdjuntoXml_MuestraElMensaje()
        {
            // The only attachment is a .pdf file, so no XML is found and exactly one message is
            // shown. A new form is passed as the main window and disposed afterwards.
            EmailMensaje eml = new EmailMensaje { Asunto = "Factura", Adjuntos = { new EmailAdjunto { Adjunto = new byte[] { 37, 80, 68, 70 }, NombreArchivo = "factura.pdf" } } };
            using (Form principal = new Form())
                Assert.Contains("No hay archivos adjuntos en formato XML", Dialogos.Capturar(() => new BD_EnvioDTE().cargarEnvioXMLEmail(eml, principal)).Single());
        }
    }
}
