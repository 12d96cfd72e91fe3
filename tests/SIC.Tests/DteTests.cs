/*
 * Exercises the dte library end to end with one certificate shared by the class. Envio builds and
 * signs a one-document set, and the tests read it back with and without signature checks, tamper
 * with signed content, and build and verify a signed receipt acknowledgement and a signed goods
 * receipt. The last test asks a local SII service, on the port in SIC_SIIPORT, for a token.
 * Signing always goes from the inner document to the outer set.
 */
using System;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Xml;
using dte;
using Xunit;

namespace SIC.Tests
{
    /// <summary>
    /// La librería dte: envíos firmados por las pruebas con su certificado (prueba.pfx, openssl), el acuse
    /// de recibo, el recibo de mercaderías y el token del stand-in del SII (stubs/sii.sh, SIC_SIIPORT).
    /// </summary>
    public class DteTests
    {
        /// <summary>
        /// Loaded once for the class and shared by every test that signs or verifies.
        /// </summary>
        private static readonly X509Certificate2 cert = new X509Certificate2(System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../prueba.pfx"), "prueba");

        private static XmlDocument Envio()
        {
            // Mixes a decimal quantity, an exempt line, a global discount and a reference so each
            // can be read back; totals are 9000 net plus 1710 tax, 10710.
            XmlDocument doc = Helper.Cargar("<EnvioDTE xmlns=\"http://www.sii.cl/SiiDte\" version=\"1.0\"><SetDTE ID=\"SetDoc\"><Caratula version=\"1.0\"><RutEmisor>76111111-6</RutEmisor>" +
                "<RutEnvia>11111111-1</RutEnvia><RutReceptor>76222222-2</RutReceptor><FchResol>2014-08-22</FchResol><NroResol>80</NroResol><TmstFirmaEnv>2024-05-10T09:30:00</TmstFirmaEnv></Caratula>" +
                "<DTE version=\"1.0\"><Documento ID=\"F7T33\"><Encabezado><IdDoc><TipoDTE>33</TipoDTE><Folio>7</Folio><FchEmis>2024-05-10</FchEmis><FmaPago>2</FmaPago></IdDoc>" +
                "<Emisor><RUTEmisor>76111111-6</RUTEmisor><RznSoc>Molino Sur</RznSoc><GiroEmis>Molienda</GiroEmis><DirOrigen>Ruta 5 km 20</DirOrigen><CmnaOrigen>Paine</CmnaOrigen></Emisor>" +
                "<Receptor><RUTRecep>76222222-2</RUTRecep><RznSocRecep>Alimentos del Sur</RznSocRecep></Receptor><Totales><MntNeto>9000</MntNeto><IVA>1710</IVA><MntTotal>10710</MntTotal></Totales></Encabezado>" +
                "<Detalle><NroLinDet>1</NroLinDet><NmbItem>Harina</NmbItem><QtyItem>2.5</QtyItem><PrcItem>2000</PrcItem><MontoItem>5000</MontoItem></Detalle>" +
                "<Detalle><NroLinDet>2</NroLinDet><IndExe>1</IndExe><NmbItem>Flete</NmbItem><QtyItem>1</QtyItem><PrcItem>5000</PrcItem><MontoItem>5000</MontoItem></Detalle>" +
                "<DscRcgGlobal><NroLinDR>1</NroLinDR><TpoMov>D</TpoMov><GlosaDR>Pronto pago</GlosaDR><TpoValor>$</TpoValor><ValorDR>1000</ValorDR></DscRcgGlobal>" +
                "<Referencia><NroLinRef>1</NroLinRef><TpoDocRef>801</TpoDocRef><FolioRef>55</FolioRef><FchRef>2024-05-01</FchRef></Referencia>" +
                "<TED version=\"1.0\"><DD><RE>76111111-6</RE><TD>33</TD><F>7</F></DD><FRMT algoritmo=\"SHA1withRSA\">AA==</FRMT></TED></Documento></DTE></SetDTE></EnvioDTE>");
            // The DTE is signed before the set; signing the set first would leave its signature
            // over content that then changes.
            Helper.Firmar((XmlElement)doc.GetElementsByTagName("DTE")[0], "F7T33", cert);
            Helper.Firmar(doc.DocumentElement, "SetDoc", cert);
            return doc;
        }

        [Fact]
        public void EnvioFirmadoSeLeeYAlterarloSeRechaza()
        {
            XmlDocument doc = Envio();
            // Reads with signature checking on; the tampered copies below must make this same call
            // throw.
            EnvioDTE env = new EnvioDTE().leerEnvioDTEXML(doc.OuterXml, validarFirma: true);
            DTE f = env.DTEincluidos.Single();
            Assert.Equal(new object[] { "SetDoc", "76222222-2", new DateTime(2014, 8, 22), 80, "33", "7", "10710", "Molino Sur" },
                new[] { env.IDEnvioDTE, env.Caratula.RutReceptor, env.Caratula.FechaResolucion, env.Caratula.NumeroResolucion, f.EncabezadoDocumento.TipoDTE, f.EncabezadoDocumento.Folio, f.EncabezadoDocumento.MontoTotal, f.EncabezadoDocumento.RazonSocialEmisor });
            // env.Digest must equal the digest of the signature the test expects as the root's
            // last child, the one added by signing the set.
            Assert.Equal(doc.DocumentElement.LastChild["SignedInfo"]["Reference"]["DigestValue"].InnerText, env.Digest);
            // Quantities stay text, so 2.5 is kept as is, and a line without IndExe gives an empty
            // string.
            Assert.Equal(new object[] { "2.5", "", "1" }, new[] { f.DetalleDocumento[0].CantidadItem, f.DetalleDocumento[0].IndicadorExencion, f.DetalleDocumento[1].IndicadorExencion });
            // The TpoMov D must come back as Descuento; both sides are compared by numeric value.
            Assert.Equal(global::dte.Tipos.TipoDescuentoRecargo.Descuento, (global::dte.Tipos.TipoDescuentoRecargo)(int)f.DescuentoRecargos[0].TipoMovimiento);
            Assert.Equal("55", f.ReferenciaDocumento[0].FolioReferencia);
            // Reloading the DTE's own XML and validating it by its ID alone shows its signature
            // verifies outside the set.
            Helper.Validar(Helper.Cargar(f.DTETimbradoFirmado.ToString()), new[] { "F7T33" });   // el DTE solo conserva su firma
            Assert.Equal("TED", Helper.Cargar(f.TimbreTED).DocumentElement.Name);

            // A changed total no longer matches the signed digests, so reading with checks throws
            // CryptographicException.
            Assert.Throws<CryptographicException>(() => new EnvioDTE().leerEnvioDTEXML(doc.OuterXml.Replace("10710", "19710"), true));
            // The replaced tag appears only in the Caratula, outside any DTE, so this case proves
            // the set signature itself is checked.
            Assert.Throws<CryptographicException>(() => new EnvioDTE().leerEnvioDTEXML(doc.OuterXml.Replace("<RutReceptor>76222222-2", "<RutReceptor>76333333-3"), true));
            // ToList copies the live node list first; removing nodes while walking it directly
            // could skip signatures.
            foreach (XmlNode s in doc.GetElementsByTagName("Signature").Cast<XmlNode>().ToList()) s.ParentNode.RemoveChild(s);
            // With no signature left, checking still fails instead of passing, while the next line
            // shows the same XML reads with checks off.
            Assert.Throws<CryptographicException>(() => new EnvioDTE().leerEnvioDTEXML(doc.OuterXml, true));
            Assert.Equal("7", new EnvioDTE().leerEnvioDTEXML(doc.OuterXml, false).DTEincluidos[0].EncabezadoDocumento.Folio);
        }

        [Fact]
        public void AcuseDeReciboFirmadoSeVerifica()
        {
            // Builds one envelope result with status RutReceptorNoCorresponde holding one rejected
            // document; crearRespuestaDTE then signs it with the test certificate into
            // RespuestaXML.
            RespuestaDTE r = new RespuestaDTE { IDResultado = "1" };
            r.Caratula = new RespuestaDTE_Caratula { RutEmisor = "96549220-8", RutReceptor = "76111111-6", IDRespuesta = "1", NumeroDetalles = 1, FechaRespuesta = DateTime.Now };
            RespuestaDTE_RespuestaEnvios e = new RespuestaDTE_RespuestaEnvios { NombreArchivo = "envio.xml", IDEnvio = "SetDoc", Digest = "abc=", RutEmisor = "76111111-6", RutReceptor = "76333333-3", CodigoEnvio = "0",
                EstadoRecepcionEnvio = global::dte.Tipos.EstadoRecepcionEnvio.RutReceptorNoCorresponde, FechaRecepcionEnvio = DateTime.Now };
            e.RecepcionDTE.Add(new TablaDocumentosIncluidosEnvio { TipoDocumento = "33", Folio = "7", FechaDocumento = "2024-05-10", RutEmisor = "76111111-6", RutReceptor = "76333333-3", MontoTotal = "10710",
                EstadoDocumento = global::dte.Tipos.EstadoRecepcionDocumento.DocumentoRechazadoSII });
            r.RespuestasEnvios.Add(e);
            r.crearRespuestaDTE(r, cert);
            string xml = r.RespuestaXML.ToString();
            Assert.Contains("<RecepcionEnvio>", xml);
            RespuestaDTE l = new RespuestaDTE().leerRespuestaDTE(xml, validarFirma: true);
            Assert.Equal(new object[] { "96549220-8", "SetDoc", global::dte.Tipos.EstadoRecepcionEnvio.RutReceptorNoCorresponde, global::dte.Tipos.EstadoRecepcionDocumento.DocumentoRechazadoSII },
                new object[] { l.Caratula.RutEmisor, l.RespuestasEnvios[0].IDEnvio, l.RespuestasEnvios[0].EstadoRecepcionEnvio, l.RespuestasEnvios[0].RecepcionDTE[0].EstadoDocumento });
            // The replace only changes the XML if RutReceptorNoCorresponde is written as 3;
            // turning it into 0 must break the signature.
            Assert.Throws<CryptographicException>(() => new RespuestaDTE().leerRespuestaDTE(xml.Replace("<EstadoRecepEnv>3<", "<EstadoRecepEnv>0<"), true));
        }

        [Fact]
        public void ReciboDeMercaderiasFirmadoConSuId()
        {
            string id = "R76111111-6F7T33";   // la regla de BD_OtrosDocumentos.getReciboXML
            // The set ID is SetRecibo- plus the receipt ID, and Validar checks signatures for both
            // IDs.
            EnvioRecibos env = new EnvioRecibos { IDEnvioRecibo = "SetRecibo-" + id, Certificado = cert };
            env.Caratula = new EnvioRecibos_Caratula { RutResponde = "76222222-2", RutRecibe = "76111111-6", FechaFirma = DateTime.Now };
            env.DetalleRecibos.Add(new DetalleRecibo { IDRecibo = id, Certificado = cert, TipoDocumento = "33", Folio = "7", FechaDocumento = new DateTime(2024, 5, 10), RutEmisor = "76111111-6",
                RutReceptor = "76222222-2", MontoTotal = "10710", Recinto = "Bodega Central", RutFirma = "11111111-1", FechaFirmaRecibo = DateTime.Now });
            XmlDocument doc = Helper.Cargar(env.crearEnvioRecibo(env).OuterXml);
            Helper.Validar(doc, new[] { id, "SetRecibo-" + id });
            // FechaDocumento is a DateTime, but FchEmis must hold only the date part.
            Assert.Equal("2024-05-10", doc.GetElementsByTagName("FchEmis")[0].InnerText);
        }

        [Fact]
        public void TokenDelSiiSoloParaSemillaBienFirmada()
        {
            string url = "http://127.0.0.1:" + (Environment.GetEnvironmentVariable("SIC_SIIPORT") ?? "8089") + "/DTEWS/";
            // Settings.Default and AmbienteSii are static, so these values remain for the rest of
            // the process.
            Properties.Settings.Default.ServidorSiiProduccion = url;
            Helper.AmbienteSii = global::dte.Tipos.AmbienteSii.Produccion;
            Assert.NotEmpty(Helper.GetToken(cert));

            using (WebClient wc = new WebClient())
            {
                // Repeats the exchange by hand to build a bad request: a seed from CrSeed.jws goes
                // into a getToken request.
                string semilla = Helper.Cargar(wc.DownloadString(url + "CrSeed.jws")).GetElementsByTagName("SEMILLA")[0].InnerText;
                XmlDocument g = Helper.Cargar("<getToken><item><Semilla>" + semilla + "</Semilla></item></getToken>");
                // Signed with an empty ID, then the seed is changed after signing, so the
                // signature no longer matches the content.
                Helper.Firmar(g.DocumentElement, "", cert);
                g.GetElementsByTagName("Semilla")[0].InnerText = "1" + semilla;
                // The server must answer without a token.
                Assert.DoesNotContain("<TOKEN>", wc.UploadString(url + "GetTokenFromSeed.jws", g.OuterXml));
            }
        }
    }
}
