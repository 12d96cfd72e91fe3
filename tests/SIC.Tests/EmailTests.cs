using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Mail;
using System.Text;
using System.Threading;
using Obj_Compras;
using Util;
using Xunit;

namespace SIC.Tests
{
    /// <summary>
    /// Correo (Util.Email) contra los servidores de stubs/mail.sh: inicio de sesión OAuth 2 de la
    /// aplicación, envío por SMTP y lectura de la bandeja de entrada por IMAP.
    /// </summary>
    public class EmailTests
    {
        /// <summary>Lee los no leídos de la cuenta hasta que llega el asunto (a lo más 15 s).</summary>
        private static List<EmailMensaje> Esperar(Email cuenta, string asunto)
        {
            List<EmailMensaje> leidos = new List<EmailMensaje>();
            for (int i = 0; i < 60 && !leidos.Any(m => m.Asunto == asunto); i++, Thread.Sleep(250))
                leidos.AddRange(cuenta.GetEmails().Result);
            return leidos;
        }

        private static EmailMensaje Mensaje(string asunto)
        {
            return new EmailMensaje { De = new MailAddress("sistema@empresa.example", "Sistema de Compras"), Asunto = asunto, Mensaje = "Prueba",
                Para = new List<MailAddress> { new MailAddress("facturacion@empresa.example") } };
        }

        [Fact]
        public void EnviaYLeeUnMensajeConAdjunto_QuedaLeido()
        {
            string asunto = "Envío " + Guid.NewGuid();
            EmailMensaje m = Mensaje(asunto);
            m.ResponderA.Add(new MailAddress("soporte@empresa.example"));
            m.Adjuntos.Add(new EmailAdjunto { Adjunto = Encoding.UTF8.GetBytes("<EnvioDTE>ñ</EnvioDTE>"), NombreArchivo = "EnvioDTE_1.xml" });
            Email sistema = SICHelper.GetEmailConfigSistema();
            Assert.Contains("sistema@empresa.example", sistema.ValidarConexionOAuth().Result);
            sistema.EnviarEmail(m);

            Email facturacion = SICHelper.GetEmailConfigFacturacion();
            EmailMensaje r = Esperar(facturacion, asunto).Single(x => x.Asunto == asunto);
            Assert.Equal("sistema@empresa.example", r.De.Address);
            Assert.Equal("facturacion@empresa.example", r.Para.Single().Address);
            Assert.Equal("soporte@empresa.example", r.ResponderA.Single().Address);
            Assert.Equal("EnvioDTE_1.xml", r.Adjuntos.Single().NombreArchivo);
            Assert.Equal("<EnvioDTE>ñ</EnvioDTE>", Encoding.UTF8.GetString(r.Adjuntos.Single().Adjunto));
            Assert.DoesNotContain(facturacion.GetEmails().Result, x => x.Asunto == asunto);
        }

        [Fact]
        public void SecretoIncorrecto_ElServicioRechazaElInicioDeSesionYNadaSeEnvia()
        {
            Email malo = SICHelper.GetEmailConfigSistema();
            malo.EmailConfig.ClientSecret = "otro";
            Assert.Contains("invalid_client", Assert.ThrowsAny<Exception>(() => malo.ValidarConexionOAuth().GetAwaiter().GetResult()).Message);
            string rechazado = "Rechazado " + Guid.NewGuid(), control = "Control " + Guid.NewGuid();
            Assert.Contains("invalid_client", Assert.ThrowsAny<Exception>(() => malo.EnviarEmail(Mensaje(rechazado))).Message);

            SICHelper.GetEmailConfigSistema().EnviarEmail(Mensaje(control));
            Assert.DoesNotContain(Esperar(SICHelper.GetEmailConfigFacturacion(), control), x => x.Asunto == rechazado);
        }

        [Fact]
        public void OrdenConPreciosFueraDeRango_ElCorreoLlegaAlJefeDeComprasConElProducto()
        {
            Sesion.Iniciar();
            Obj_Orden o = new Obj_Orden { Cod_Orden = new Random().Next(100000, 999999) };
            new BD_Orden().EnviarEmailJefeCompras(SICHelper.GetEmailConfigSistema(), o, new List<string> { "ARROZ GRADO 1 1 KG TUCAPEL: precio granel $3.000,00" });

            Email jefe = SICHelper.GetEmailConfigSistema();
            jefe.EmailConfig.UsuarioMail = Obj_Parametros.EmailJefeCompras;
            jefe.EmailConfig.ClientId = "sic-jefe-compras";
            jefe.EmailConfig.ClientSecret = "jefe-compras-secreto";
            string asunto = "Orden de compra N°" + o.Cod_Orden + " con precios fuera de rango";
            EmailMensaje r = Esperar(jefe, asunto).Single(x => x.Asunto == asunto);
            Assert.Equal("Sistema de Compras", r.De.DisplayName);
            Assert.Contains("\nARROZ GRADO 1 1 KG TUCAPEL: precio granel $3.000,00\n", r.Mensaje);
        }
    }
}
