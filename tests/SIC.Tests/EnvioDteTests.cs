/*
 * Runs the main window's load command on signed DTE files and checks what it stores, which reply
 * it sends and which windows it opens. Envio wraps documents built by Dte in an envelope and signs
 * it with the shared certificate. It writes the result to a temp file whose unique name then keys
 * the envio_dte queries. Cargar runs the command on that file and returns the dialogs it showed.
 * The constructor opens the session before every test, and Dispose closes the document windows the
 * command leaves open.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography.X509Certificates;
using System.Windows.Forms;
using System.Xml;
using Xunit;

namespace SIC.Tests
{
    /// <summary>
    /// Carga de un envío DTE desde un archivo por el comando de la ventana principal
    /// (BD_EnvioDTE.cargarEnvioXML): el proveedor Distribuidora Central (96555666-4, facturación en
    /// proveedor@empresa.example) envía a Alimentos del Sur (76111222-8); las pruebas firman sus envíos
    /// con su certificado (prueba.pfx).
    /// </summary>
    public class EnvioDteTests : IDisposable
    {
        /// <summary>
        /// Loaded once for all tests; the path climbs three folders from the build output to the
        /// test project.
        /// </summary>
        private static readonly X509Certificate2 cert = new X509Certificate2(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../prueba.pfx"), "prueba");
        private readonly Form principal = new Form();

        public EnvioDteTests() { Sesion.Iniciar(); }

        public void Dispose()
        {
            // ToList snapshots the list first, because disposing a form removes it from OpenForms
            // while the loop runs.
            foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f is G_DocumentoDTE).ToList()) f.Dispose();
            principal.Dispose();
        }

        private static string Dte(string tipo, string folio, string receptor, string resto)
        {
            // The Documento ID, T plus type plus F plus folio, is the reference Envio signs each
            // DTE under; the fixed totals hold 27000 + 5130 = 32130.
            return "<DTE version=\"1.0\"><Documento ID=\"T" + tipo + "F" + folio + "\"><Encabezado><IdDoc><TipoDTE>" + tipo + "</TipoDTE><Folio>" + folio + "</Folio><FchEmis>2026-12-01</FchEmis></IdDoc>" +
                "<Emisor><RUTEmisor>96555666-4</RUTEmisor><RznSoc>Distribuidora Central S.A.</RznSoc></Emisor><Receptor><RUTRecep>" + receptor + "</RUTRecep><RznSocRecep>Alimentos del Sur SpA</RznSocRecep></Receptor>" +
                "<Totales><MntNeto>27000</MntNeto><IVA>5130</IVA><MntTotal>32130</MntTotal></Totales></Encabezado>" + resto + "</Documento></DTE>";
        }

        internal static string Factura(string folio)
        {
            // The line amounts 10 × 1200 = 12000 and 6 × 2500 = 15000 add up to the 27000 net that
            // Dte writes.
            return Dte("33", folio, "76111222-8", "<Detalle><NroLinDet>1</NroLinDet><NmbItem>Arroz Tucapel 1 kg</NmbItem><QtyItem>10</QtyItem><PrcItem>1200</PrcItem><MontoItem>12000</MontoItem></Detalle>" +
                "<Detalle><NroLinDet>2</NroLinDet><NmbItem>Aceite Belmont 1 lt</NmbItem><QtyItem>6</QtyItem><PrcItem>2500</PrcItem><MontoItem>15000</MontoItem></Detalle>");
        }

        private static string Nota(string folio, string folioFactura)
        {
            // Type 61 with a reference to a type 33 invoice by its folio, which the note window is
            // expected to show.
            return Dte("61", folio, "76111222-8", "<Detalle><NroLinDet>1</NroLinDet><NmbItem>Devolución arroz</NmbItem><MontoItem>27000</MontoItem></Detalle>" +
                "<Referencia><NroLinRef>1</NroLinRef><TpoDocRef>33</TpoDocRef><FolioRef>" + folioFactura + "</FolioRef><FchRef>2026-12-01</FchRef><RazonRef>Devolución</RazonRef></Referencia>");
        }

        /// <summary>Envío firmado (cada DTE y el SetDTE) guardado en un archivo; devuelve su ruta.</summary>
        internal static string Envio(string receptor, params string[] dtes)
        {
            XmlDocument doc = dte.Helper.Cargar("<EnvioDTE xmlns=\"http://www.sii.cl/SiiDte\" version=\"1.0\"><SetDTE ID=\"SetDoc\"><Caratula version=\"1.0\"><RutEmisor>96555666-4</RutEmisor>" +
                "<RutEnvia>11111111-1</RutEnvia><RutReceptor>" + receptor + "</RutReceptor><FchResol>2014-08-22</FchResol><NroResol>80</NroResol><TmstFirmaEnv>2026-12-01T09:30:00</TmstFirmaEnv></Caratula>" +
                string.Concat(dtes) + "</SetDTE></EnvioDTE>");
            // Each DTE is signed under its own Documento ID before the envelope is signed under
            // SetDoc, because the outer signature digests SetDTE with the inner signatures already
            // inside; the reverse order would change SetDTE after its digest was taken.
            foreach (XmlElement d in doc.GetElementsByTagName("DTE"))
                dte.Helper.Firmar(d, d["Documento"].GetAttribute("ID"), cert);
            dte.Helper.Firmar(doc.DocumentElement, "SetDoc", cert);
            return Archivo(doc.OuterXml);
        }

        private static string Archivo(string xml)
        {
            // A fresh GUID name per file keeps rows from earlier runs out of the nombre_archivo
            // lookups.
            string ruta = Path.Combine(Path.GetTempPath(), "envio" + Guid.NewGuid().ToString("N") + ".xml");
            File.WriteAllText(ruta, xml);
            return ruta;
        }

        /// <summary>Corre el comando eligiendo el archivo en su ventana de abrir; devuelve los mensajes que muestra.</summary>
        private List<string> Cargar(string archivo)
        {
            return Dialogos.Capturar(() => new BD_EnvioDTE().cargarEnvioXML(principal), archivo);
        }

        private static IEnumerable<Control> Controles(Control c)
        {
            // Flattens the control tree depth first, each control before its children, so grids
            // nested inside panels are found too.
            return c.Controls.Cast<Control>().SelectMany(h => new[] { h }.Concat(Controles(h)));
        }

        [Fact]
        public void EnvioSeGuardaUnaVezConSuAcuseFirmadoYAbreSusDocumentos()
        {
            string archivo = Envio("76111222-8", Factura("501"), Nota("77", "501"));
            Assert.Empty(Cargar(archivo));
            // Loading the same file twice shows no message either time; the Single below proves
            // that only one envio row was stored.
            Assert.Empty(Cargar(archivo));

            DataTable envios = Sesion.Consulta("select e.cod_enviodte, e.rut_receptor, r.* from envio_dte e join respuesta_dte r on r.cod_respuesta = e.cod_respuesta where e.nombre_archivo = @v", Path.GetFileName(archivo));
            DataRow r = envios.Rows.Cast<DataRow>().Single();
            // The receiving company answers the supplier at its billing mailbox, and the
            // acknowledgment is marked sent but not received.
            Assert.Equal(new object[] { "76111222-8", "96555666-4", "proveedor@empresa.example", true, false },
                new[] { r["rut_responde"], r["rut_recibe"], r["email_recibe"], r["enviada"], r["recibida"] });
            XmlDocument acuse = dte.Helper.Cargar(r["respuesta_xml"].ToString());
            // The acknowledgment's signature must verify with a reference named Codigo plus the
            // response code, and it carries the stored envio code with reception state 0.
            dte.Helper.Validar(acuse, new[] { "Codigo" + r["cod_respuesta"] });
            Assert.Equal(new[] { r["cod_enviodte"].ToString(), "0" }, new[] { acuse.GetElementsByTagName("CodEnvio")[0].InnerText, acuse.GetElementsByTagName("EstadoRecepEnv")[0].InnerText });

            List<Form> ventanas = Application.OpenForms.Cast<Form>().Where(f => f is G_DocumentoDTE).ToList();
            // One window per document, in the envelope's order: the invoice first, then the note.
            Assert.Equal(new[] { "G_Factura3", "G_Nota2" }, ventanas.Take(2).Select(f => f.Name));
            // Two rows, matching the two detail lines in Factura.
            Assert.Equal(2, ((DataGridView)Controles(ventanas[0]).First(c => c is DataGridView)).Rows.Count);
            Assert.Contains("501", Controles(ventanas[1]).OfType<DataGridView>().Last().Rows[0].Cells["Folio"].Value.ToString());
        }

        [Fact]
        public void ArchivoQueNoEsEnvioYEnvioDeOtraEmpresaSeRechazan()
        {
            // A file whose root is not an envelope gets exactly one message.
            Assert.Contains("El archivo proporcionado no es un Envio DTE", Cargar(Archivo("<Factura/>")).Single());

            string otra = Envio("76999999-9", Dte("33", "502", "76999999-9", "<Detalle><NroLinDet>1</NroLinDet><NmbItem>Azúcar</NmbItem><MontoItem>27000</MontoItem></Detalle>"));
            Assert.Contains("el receptor no corresponde a ninguna de las empresas", Cargar(otra).Single());
            // An unknown receiver RUT stores no envio row, but a rejection reply is still mailed
            // to the supplier, as read below.
            Assert.Empty(Sesion.Consulta("select 1 from envio_dte where nombre_archivo = @v", Path.GetFileName(otra)).Rows);
            Util.Email buzon = SICHelper.GetEmailConfigFacturacion();
            buzon.EmailConfig.UsuarioMail = "proveedor@empresa.example";
            buzon.EmailConfig.ClientId = "sic-proveedor";
            buzon.EmailConfig.ClientSecret = "proveedor-secreto";
            // Task.Run starts GetEmails on a pool thread, away from any synchronization context
            // the forms may have installed on this thread, so blocking on Result holds nothing
            // that the call needs; Last takes the final attachment among the unread messages.
            Util.EmailAdjunto acuse = System.Threading.Tasks.Task.Run(() => buzon.GetEmails()).Result.SelectMany(m => m.Adjuntos).Last();
            dte.RespuestaDTE r = new dte.RespuestaDTE().leerRespuestaDTE(Util.Utilidades.GetStringDesdeBytes(acuse.Adjunto), validarFirma: true);
            Assert.Equal(new object[] { "96549220-8", Path.GetFileName(otra), dte.Tipos.EstadoRecepcionEnvio.RutReceptorNoCorresponde },
                new object[] { r.Caratula.RutEmisor, r.RespuestasEnvios[0].NombreArchivo, r.RespuestasEnvios[0].EstadoRecepcionEnvio });
        }

        /// <summary>Sin ventanas (como la descarga automática) la factura y la nota se guardan con sus líneas.</summary>
        [Fact]
        public void SinVentanasLaFacturaYLaNotaSeGuardan()
        {
            dte.EnvioDTE env = new dte.EnvioDTE().leerEnvioDTEXML(File.ReadAllText(Envio("76111222-8", Factura("503"), Nota("78", "503"))), false);
            // Calls the non-public seven-parameter overload, which needs no owner window; Single
            // fails if that overload is missing or ambiguous.
            typeof(BD_EnvioDTE).GetMethods(BindingFlags.NonPublic | BindingFlags.Instance).Single(m => m.Name == "cargarEnvioXML" && m.GetParameters().Length == 7)
                .Invoke(new BD_EnvioDTE(), new object[] { env, "auto.xml", null, false, false, SICHelper.GetEmailConfigFacturacion(), S_ConexionBD.getConexion2() });
            DataRow f = Sesion.Consulta("select f.* from factura f join envio_dte e on e.cod_enviodte = f.cod_enviodte where e.nombre_archivo = @v", "auto.xml").Rows.Cast<DataRow>().Single();
            // Boxed types matter to Assert.Equal: the folio and codes come back as decimal, and
            // the amounts as long.
            Assert.Equal(new object[] { 503m, 1m, 1m, 27000L, 5130L, 32130L }, new[] { f["numero_factura"], f["cod_empresa"], f["cod_proveedor"], f["neto"], f["iva"], f["total"] });
            Assert.Equal(new[] { "Arroz Tucapel 1 kg 10 12000", "Aceite Belmont 1 lt 6 15000" }, Sesion.Consulta("select * from detalle_factura where cod_factura = @v order by linea", f["cod_factura"]).Rows
                .Cast<DataRow>().Select(l => l["descripcion"] + " " + Convert.ToInt32(l["cantidad"]) + " " + l["total"]));
            Assert.Single(Sesion.Consulta("select 1 from nota_credito_debito n join detalle_nota d on d.cod_nota = n.cod_nota where n.numero_nota = 78 and n.tipo_dt = @v", 61).Rows);

            // Cargado otra vez, sus documentos ya existen: el error llega a quien carga (la descarga avisa a soporte).
            Exception e = Assert.Throws<TargetInvocationException>(() => typeof(BD_EnvioDTE).GetMethods(BindingFlags.NonPublic | BindingFlags.Instance).Single(m => m.Name == "cargarEnvioXML" && m.GetParameters().Length == 7)
                .Invoke(new BD_EnvioDTE(), new object[] { env, "auto.xml", null, false, false, SICHelper.GetEmailConfigFacturacion(), S_ConexionBD.getConexion2() }));
            // Reflection wraps the thrown error in a TargetInvocationException, and that error in
            // turn wraps the one saying the document already exists, hence two InnerException
            // steps.
            Assert.Contains("ya existe", e.InnerException.InnerException.Message);
        }

        [Fact]
        public void RespuestaDteSeGuardaComoRecibida()
        {
            string glosa = "Recibido " + Guid.NewGuid();
            // A reply from the supplier to the company is built by hand and signed with the test
            // certificate, so the command receives a response file instead of an envelope.
            dte.RespuestaDTE r = new dte.RespuestaDTE { IDResultado = "R1" };
            r.Caratula = new dte.RespuestaDTE_Caratula { RutEmisor = "96555666-4", RutReceptor = "76111222-8", IDRespuesta = "1", NumeroDetalles = 1, FechaRespuesta = DateTime.Now };
            r.RespuestasEnvios.Add(new dte.RespuestaDTE_RespuestaEnvios { NombreArchivo = "envio_alimentos.xml", IDEnvio = "SetDoc", Digest = "abc=", RutEmisor = "76111222-8", RutReceptor = "96555666-4",
                CodigoEnvio = "9", EstadoRecepcionEnvio = dte.Tipos.EstadoRecepcionEnvio.EnvioRecibidoOk, GlosaEstadoRecepcion = glosa, FechaRecepcionEnvio = DateTime.Now });
            r.crearRespuestaDTE(r, cert);
            Assert.Empty(Cargar(Archivo(r.RespuestaXML.ToString())));
            DataRow g = Sesion.Consulta("select * from respuesta_dte where glosa_estado = @v", glosa).Rows.Cast<DataRow>().Single();
            // The reply is stored as received, with the supplier as the responder and the company
            // as the recipient.
            Assert.Equal(new object[] { true, "96555666-4", "76111222-8", (short)0 }, new[] { g["recibida"], g["rut_responde"], g["rut_recibe"], g["estado"] });
        }
    }
}
