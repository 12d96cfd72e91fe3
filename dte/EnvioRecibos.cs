/*
 * Builds a signed EnvioRecibos XML from an EnvioRecibos object. It writes a Caratula, then one
 * Recibo per DetalleRecibo, each carrying the fixed legal declaration and signed with its own
 * certificate, and finally signs the whole envelope with the envío's certificate. crearEnvioRecibo
 * reads only its argument, not the instance it is called on.
 */
using System;
using System.Collections.Generic;
using System.Security.Cryptography.X509Certificates;
using System.Xml;
using static dte.Helper;

namespace dte
{
    /// <summary>Envío de recibos de mercaderías (EnvioRecibos del SII, Ley 19.983), firmado con el certificado.</summary>
    public class EnvioRecibos
    {
        public string IDEnvioRecibo { get; set; } = string.Empty;
        public EnvioRecibos_Caratula Caratula { get; set; } = new EnvioRecibos_Caratula();
        public List<DetalleRecibo> DetalleRecibos { get; set; } = new List<DetalleRecibo>();
        public X509Certificate2 Certificado { get; set; }

        /// <summary>
        /// Fixed text written into every DocumentoRecibo's Declaracion element.
        /// </summary>
        private const string Declaracion = "El acuse de recibo que se declara en este acto, de acuerdo a lo dispuesto en la letra b) del Art. 4, y la letra c) del Art. 5 de la Ley 19.983, acredita que la entrega de mercaderias o servicio(s) prestado(s) ha(n) sido recibido(s).";

        /// <summary>Crea el envío: cada DocumentoRecibo firmado con el certificado de su recibo y el SetRecibos con el del envío.</summary>
        public XmlDocument crearEnvioRecibo(EnvioRecibos envio)
        {
            XmlDocument doc = new XmlDocument();
            XmlElement raiz = Agregar(doc, "EnvioRecibos"), set = Agregar(raiz, "SetRecibos");
            raiz.SetAttribute("version", "1.0");
            set.SetAttribute("ID", envio.IDEnvioRecibo);
            // Agregar is given child names and values in pairs, in the order they are written.
            Agregar(set, "Caratula", "RutResponde", envio.Caratula.RutResponde, "RutRecibe", envio.Caratula.RutRecibe, "TmstFirmaEnv", Tmst(envio.Caratula.FechaFirma)).SetAttribute("version", "1.0");
            foreach (DetalleRecibo d in envio.DetalleRecibos)
            {
                XmlElement rec = Agregar(set, "Recibo");
                rec.SetAttribute("version", "1.0");
                // FechaDocumento goes through Fecha and is written as yyyy-MM-dd, while the
                // signing timestamps go through Tmst. The ID set on DocumentoRecibo is the one
                // this recibo's signature references.
                Agregar(rec, "DocumentoRecibo", "TipoDoc", d.TipoDocumento, "Folio", d.Folio, "FchEmis", Fecha(d.FechaDocumento).ToString("yyyy-MM-dd"), "RUTEmisor", d.RutEmisor, "RUTRecep", d.RutReceptor,
                    "MntTotal", d.MontoTotal, "Recinto", d.Recinto, "RutFirma", d.RutFirma, "Declaracion", Declaracion, "TmstFirmaRecibo", Tmst(d.FechaFirmaRecibo)).SetAttribute("ID", d.IDRecibo);
                // Every DetalleRecibo needs its own certificate and an IDRecibo that matches its
                // DocumentoRecibo.
                Firmar(rec, d.IDRecibo, d.Certificado);
            }
            // The envelope is signed last, referencing the SetRecibos ID, so the recibo signatures
            // already inside the set are part of what it signs; adding to the set afterwards would
            // break that signature.
            Firmar(raiz, envio.IDEnvioRecibo, envio.Certificado);
            return doc;
        }
    }

    public class EnvioRecibos_Caratula
    {
        public object RutResponde { get; set; } = string.Empty;
        public object RutRecibe { get; set; } = string.Empty;
        public DateTime FechaFirma { get; set; }
    }

    public class DetalleRecibo
    {
        public string IDRecibo { get; set; } = string.Empty;
        public object TipoDocumento { get; set; } = string.Empty;
        public object Folio { get; set; } = string.Empty;
        public object FechaDocumento { get; set; } = string.Empty;
        public object RutEmisor { get; set; } = string.Empty;
        public object RutReceptor { get; set; } = string.Empty;
        public object MontoTotal { get; set; } = string.Empty;
        public object Recinto { get; set; } = string.Empty;
        public object RutFirma { get; set; } = string.Empty;
        public DateTime FechaFirmaRecibo { get; set; }
        public X509Certificate2 Certificado { get; set; }
    }
}
