using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography.Xml;
using System.Xml;

namespace dte
{
    /// <summary>Valores comunes de la librería DTE y el token de autenticación del SII.</summary>
    public static class Helper
    {
        public static string Separador { get; set; } = CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;
        public static Tipos.AmbienteSii AmbienteSii { get; set; } = Tipos.AmbienteSii.Certificacion;

        /// <summary>Pide una semilla al SII (CrSeed), la firma con el certificado y la canjea por un token (GetTokenFromSeed).</summary>
        public static string GetToken(X509Certificate2 certificado)
        {
            string url = AmbienteSii == Tipos.AmbienteSii.Produccion ? SIC.Properties.Settings.Default.ServidorSiiProduccion : SIC.Properties.Settings.Default.ServidorSiiCertificacion;
            using (WebClient wc = new WebClient())
            {
                XmlDocument r = new XmlDocument();
                r.LoadXml(wc.DownloadString(url + "CrSeed.jws"));
                XmlDocument g = new XmlDocument();
                g.LoadXml("<getToken><item><Semilla>" + r.SelectSingleNode("//SEMILLA").InnerText + "</Semilla></item></getToken>");
                Firmar(g.DocumentElement, "", certificado);
                wc.Headers[HttpRequestHeader.ContentType] = "text/xml";
                r.LoadXml(wc.UploadString(url + "GetTokenFromSeed.jws", g.OuterXml));
                XmlNode token = r.SelectSingleNode("//TOKEN");
                if (token == null) throw new Exception("El SII no entregó el token: " + r.SelectSingleNode("//GLOSA")?.InnerText);
                return token.InnerText;
            }
        }

        internal const string NamespaceSii = "http://www.sii.cl/SiiDte";

        internal static XmlDocument Cargar(string xml)
        {
            XmlDocument doc = new XmlDocument { PreserveWhitespace = true };
            doc.LoadXml(xml);
            return doc;
        }

        internal static IEnumerable<XmlElement> Elementos(XmlNode n, string nombre)
        {
            return n == null ? Enumerable.Empty<XmlElement>() : n.ChildNodes.OfType<XmlElement>().Where(e => e.LocalName == nombre);
        }

        internal static XmlElement Elemento(XmlNode n, string nombre) { return Elementos(n, nombre).FirstOrDefault(); }

        /// <summary>Texto del elemento al final de la ruta de hijos, o vacío si falta.</summary>
        internal static string Valor(XmlNode n, params string[] ruta)
        {
            foreach (string r in ruta) n = Elemento(n, r);
            return n == null ? string.Empty : n.InnerText.Trim();
        }

        internal static int Entero(string s) { return s == string.Empty ? 0 : int.Parse(s, CultureInfo.InvariantCulture); }

        internal static DateTime Fecha(object o) { return o is DateTime d ? d : DateTime.Parse(o.ToString()); }

        internal static string Tmst(DateTime d) { return d.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture); }

        /// <summary>Agrega al padre un elemento del espacio del SII con los hijos dados en pares nombre, valor (los vacíos se omiten).</summary>
        internal static XmlElement Agregar(XmlNode padre, string nombre, params object[] hijos)
        {
            XmlDocument doc = padre as XmlDocument ?? padre.OwnerDocument;
            XmlElement e = (XmlElement)padre.AppendChild(doc.CreateElement(nombre, NamespaceSii));
            for (int i = 0; i < hijos.Length; i += 2)
                if (hijos[i + 1].ToString() != string.Empty)
                    e.AppendChild(doc.CreateElement((string)hijos[i], NamespaceSii)).InnerText = hijos[i + 1].ToString();
            return e;
        }

        /// <summary>Firma XML-DSig como la usa el SII (C14N, rsa-sha1, clave y certificado en KeyInfo) sobre el elemento de ese ID, o todo el documento con id vacío; la firma queda al final del padre.</summary>
        internal static void Firmar(XmlElement padre, string id, X509Certificate2 certificado)
        {
            SignedXml sx = new SignedXml(padre.OwnerDocument) { SigningKey = certificado.PrivateKey };
            sx.SignedInfo.CanonicalizationMethod = SignedXml.XmlDsigC14NTransformUrl;
            sx.SignedInfo.SignatureMethod = "http://www.w3.org/2000/09/xmldsig#rsa-sha1";
            Reference r = new Reference(id == string.Empty ? "" : "#" + id) { DigestMethod = SignedXml.XmlDsigSHA1Url };
            if (id == string.Empty) r.AddTransform(new XmlDsigEnvelopedSignatureTransform());
            sx.AddReference(r);
            sx.KeyInfo.AddClause(new RSAKeyValue((RSA)certificado.PublicKey.Key));
            sx.KeyInfo.AddClause(new KeyInfoX509Data(certificado));
            sx.ComputeSignature();
            padre.AppendChild(padre.OwnerDocument.ImportNode(sx.GetXml(), true));
        }

        /// <summary>Verifica todas las firmas del documento y que los elementos de esos IDs estén firmados; si no, lanza CryptographicException.</summary>
        internal static void Validar(XmlDocument doc, IEnumerable<string> ids)
        {
            HashSet<string> firmados = new HashSet<string>();
            foreach (XmlElement s in doc.GetElementsByTagName("Signature", SignedXml.XmlDsigNamespaceUrl).OfType<XmlElement>().ToList())
            {
                SignedXml sx = new SignedXml(doc);
                sx.LoadXml(s);
                if (!sx.CheckSignature()) throw new CryptographicException("La firma del documento no es válida.");
                foreach (Reference r in sx.SignedInfo.References) firmados.Add(r.Uri);
            }
            foreach (string id in ids)
                if (!firmados.Contains("#" + id)) throw new CryptographicException("El elemento " + id + " no está firmado.");
        }
    }
}
