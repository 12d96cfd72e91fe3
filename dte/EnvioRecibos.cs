using System;
using System.Collections.Generic;
using System.Security.Cryptography.X509Certificates;
using System.Xml;

namespace dte
{
    /// <summary>Envío de recibos de mercaderías (EnvioRecibos del SII, Ley 19.983), firmado con el certificado.</summary>
    public class EnvioRecibos
    {
        public string IDEnvioRecibo { get; set; } = string.Empty;
        public EnvioRecibos_Caratula Caratula { get; set; } = new EnvioRecibos_Caratula();
        public List<DetalleRecibo> DetalleRecibos { get; set; } = new List<DetalleRecibo>();
        public X509Certificate2 Certificado { get; set; }

        public XmlDocument crearEnvioRecibo(EnvioRecibos envio)
        {
            throw new NotImplementedException();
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
