/*
 * Registers received documents through their windows and follows the effects into the database and
 * the supplier's mailbox. Documento builds a DTE object directly, and Registrar fills the window
 * and presses save. Fila polls until the row shows the receipt as sent. Buzon reads the supplier's
 * unread mail until each expected subject arrives, then checks the attached signatures. The
 * constructor opens the session for every test.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using Obj_Compras;
using Xunit;

namespace SIC.Tests
{
    /// <summary>
    /// Registro de documentos recibidos desde sus ventanas: Distribuidora Central (96555666-4, facturación en
    /// proveedor@empresa.example) a Alimentos del Sur (76111222-8), en Av. Matta 1234, Estante Facturas Matta.
    /// </summary>
    public class RegistroTests : IDisposable
    {
        public RegistroTests() { Sesion.Iniciar(); }

        // Mono's finalizer would lay out a window left open after its messages, and crash at the end of the run.
        public void Dispose()
        {
            foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f is G_DocumentoDTE).ToList()) f.Dispose();
        }

        private static dte.DTE Documento(string tipo, string folio)
        {
            // Only the folio sits in the stamped XML; the header carries the totals 27000 + 5130 =
            // 32130, and the two lines add up to the net.
            dte.DTE d = new dte.DTE { DTETimbradoFirmado = "<DTE><Folio>" + folio + "</Folio></DTE>" };
            d.EncabezadoDocumento = new dte.DTE_EncabezadoDocumento { TipoDTE = tipo, Folio = folio, Fecha = "2026-12-01", RutEmisor = "96555666-4",
                RazonSocialEmisor = "Distribuidora Central S.A.", RutReceptor = "76111222-8", MontoNeto = "27000", IVA = "5130", MontoTotal = "32130" };
            d.DetalleDocumento.Add(new dte.DTE_DetalleDocumento { NombreItem = "Arroz Tucapel 1 kg", CantidadItem = "10", PrecioUnitarioItem = "1200", MontoItem = "12000" });
            d.DetalleDocumento.Add(new dte.DTE_DetalleDocumento { NombreItem = "Aceite Belmont 1 lt", CantidadItem = "6", PrecioUnitarioItem = "2500", MontoItem = "15000" });
            return d;
        }

        /// <summary>Elige dirección, estante y contenedor, marca las mercaderías recibidas y la respuesta, y guarda; devuelve los mensajes.</summary>
        private static List<string> Registrar(G_DocumentoDTE v, string orden)
        {
            v.Show();
            v.comboBox_direccion.SelectedItem = "Av. Matta 1234";
            v.comboBox_contenedor.SelectedItem = "Archivador Febrero";
            v.checkBox_recibido.Checked = true;
            v.textBox_rutRecibe.Text = "12345678-5";
            v.comboBox_respuesta.SelectedIndex = 1;
            if (orden != null) v.textBox_orden.Text = orden;
            // Save is taken as the only button in the form's only top-level FlowLayoutPanel, so
            // another panel or button there makes Single throw.
            Button guardar = v.Controls.OfType<FlowLayoutPanel>().Single().Controls.OfType<Button>().Single();
            return Dialogos.Capturar(() => guardar.PerformClick());
        }

        private static DataRow Fila(string sql, string folio)
        {
            // Polls up to 60 × 250 ms = 15 s, because the receipt is sent on another thread and
            // recibo_enviado turns true only later; Single throws at once if the row is missing or
            // doubled.
            for (int i = 0; i < 60; i++, Thread.Sleep(250))
            {
                DataRow r = Sesion.Consulta(sql, folio).Rows.Cast<DataRow>().Single();
                if ((bool)r["recibo_enviado"]) return r;
            }
            throw new TimeoutException("El recibo no quedó enviado");
        }

        /// <summary>Los adjuntos que llegan al buzón del proveedor con el asunto que termina en id, con su firma verificada.</summary>
        private static List<XmlDocument> Buzon(params string[] ids)
        {
            Util.Email buzon = SICHelper.GetEmailConfigFacturacion();
            buzon.EmailConfig.UsuarioMail = "proveedor@empresa.example";
            buzon.EmailConfig.ClientId = "sic-proveedor";
            buzon.EmailConfig.ClientSecret = "proveedor-secreto";
            List<Util.EmailMensaje> m = new List<Util.EmailMensaje>();
            // Keeps reading while some id still lacks a message whose subject ends with it, and
            // keeps every batch because each read returns only unread mail; Task.Run keeps
            // GetEmails off this thread, where the shown windows run.
            for (int i = 0; i < 60 && ids.Any(id => !m.Any(x => x.Asunto.EndsWith(id))); i++, Thread.Sleep(250))
                m.AddRange(System.Threading.Tasks.Task.Run(() => buzon.GetEmails()).Result);
            // Results follow the order of ids, so callers index them by position.
            return ids.Select(id =>
            {
                XmlDocument x = dte.Helper.Cargar(Util.Utilidades.GetStringDesdeBytes(m.Single(e => e.Asunto.EndsWith(id)).Adjuntos.Single().Adjunto));
                dte.Helper.Validar(x, new string[0]);
                return x;
            }).ToList();
        }

        [Fact]
        public void GuiaRegistrada_GuardaSusLineasYEnviaReciboYRespuestaFirmados()
        {
            string folio = new Random().Next(100000, 999999).ToString();
            G_OtrosDocumentos2 v = new G_OtrosDocumentos2(Documento("52", folio), "");
            Assert.Empty(Registrar(v, null));
            // The subquery counts the detail lines, giving one row that holds them beside the
            // document's own columns.
            DataRow r = Fila("select o.*, (select count(*) from detalle_otros_documentos d where d.cod_documento = o.cod_documento) as lineas from otros_documentos o where numero_documento = @v", folio);
            Assert.Equal(new object[] { 2, (short)2, (short)2026, "Av. Matta 1234", "12345678-5", (short)1 },
                new[] { r["lineas"], r["mes_contable"], r["anio_contable"], r["recinto_recibe"], r["rut_recibe"], r["estado_respuestadte"] });
            // Asks for the receipt, whose subject ends in R plus RUT plus F plus folio plus T52,
            // and for the response, which ends in T52F plus folio, in that order.
            List<XmlDocument> xml = Buzon("R96555666-4F" + folio + "T52", "T52F" + folio);
            // The mailed receipt must match the stored recibo_xml character for character.
            Assert.Equal(r["recibo_xml"], xml[0].OuterXml);
            Assert.Equal("1", xml[1].GetElementsByTagName("EstadoDTE")[0].InnerText);

            // Registering the same folio again is refused with a single message.
            Assert.Contains("El documento tributario ya existe!", Registrar(new G_OtrosDocumentos2(Documento("52", folio), ""), null).Single());
        }

        [Fact]
        public void FacturaRegistrada_GuardaSuOrdenYLineasYMarcaElRecibo()
        {
            string folio = new Random().Next(100000, 999999).ToString();
            // The order number typed in the window becomes cod_orden 2 on the stored invoice.
            Assert.Empty(Registrar(new G_Factura3(Documento("33", folio), ""), "2"));
            DataRow r = Fila("select f.*, (select count(*) from detalle_factura d where d.cod_factura = f.cod_factura) as lineas from factura f where numero_factura = @v", folio);
            Assert.Equal(new object[] { 2, 2m, 32130L, false }, new[] { r["lineas"], r["cod_orden"], r["total"], r["anulada"] });
            Assert.Contains("R96555666-4F" + folio + "T33", r["recibo_xml"].ToString());
        }

        /// <summary>Aceites del Valle (78123456-7) no tiene email de facturación: se avisa que el recibo no se envió.</summary>
        [Fact]
        public void SinEmailDelProveedor_AvisaQueElReciboNoSeEnvio()
        {
            string folio = new Random().Next(100000, 999999).ToString();
            dte.DTE d = Documento("52", folio);
            d.EncabezadoDocumento.RutEmisor = "78123456-7";
            List<string> mensajes = Registrar(new G_OtrosDocumentos2(d, ""), null);
            // el recibo se envía en un hilo aparte: su aviso puede llegar después
            mensajes.AddRange(Dialogos.Capturar(() => { for (int i = 0; i < 30; i++) { Application.DoEvents(); Thread.Sleep(100); } }));
            Assert.Contains(mensajes, m => m.Contains("Error al enviar el recibo de mercaderías."));
            // The row is stored, but recibo_enviado stays false.
            Assert.Equal(false, Sesion.Consulta("select recibo_enviado from otros_documentos where numero_documento = @v", folio).Rows[0][0]);
        }

        [Fact]
        public void IdDelRecibo_EsRutFolioYTipo()
        {
            Obj_OtrosDocumentos o = new Obj_OtrosDocumentos(true) { TipoDocumento = 52, Numero_Documento = 1500, Fecha_Documento = "2026-12-01", Total = 32130 };
            // getReciboXML fills the object's ReciboMercaderias. The receipt ID is R, the supplier
            // RUT, F, the number, T and the type, which gives R96555666-4F1500T52 here. The set is
            // signed as SetRecibo- plus that ID.
            new BD_OtrosDocumentos().getReciboXML(o, new Obj_Proveedor { RutCompleto = "96555666-4" }, new Obj_Empresa { RutCompleto = "76111222-8" });
            XmlDocument x = dte.Helper.Cargar(o.ReciboMercaderias.ReciboXML.ToString());
            dte.Helper.Validar(x, new[] { "R96555666-4F1500T52", "SetRecibo-R96555666-4F1500T52" });
        }
    }
}
