using System;
using System.Collections.Generic;
using System.Security.Cryptography.X509Certificates;

namespace dte
{
    /// <summary>Respuesta a un envío de DTE (RespuestaDTE del SII): acuse de recibo del envío y de sus documentos.</summary>
    public class RespuestaDTE
    {
        public object IDResultado { get; set; } = string.Empty;
        public RespuestaDTE_Caratula Caratula { get; set; } = new RespuestaDTE_Caratula();
        public List<RespuestaDTE_RespuestaEnvios> RespuestasEnvios { get; set; } = new List<RespuestaDTE_RespuestaEnvios>();
        public object RespuestaXML { get; set; } = string.Empty;

        public RespuestaDTE leerRespuestaDTE(string xml, bool validarFirma)
        {
            throw new NotImplementedException();
        }

        public void crearRespuestaDTE(RespuestaDTE respuesta, X509Certificate2 certificado)
        {
            throw new NotImplementedException();
        }
    }

    public class RespuestaDTE_Caratula
    {
        public object RutEmisor { get; set; } = string.Empty;
        public object RutReceptor { get; set; } = string.Empty;
        public object IDRespuesta { get; set; } = string.Empty;
        public int NumeroDetalles { get; set; }
        public object Contacto { get; set; } = string.Empty;
        public object TelefonoContacto { get; set; } = string.Empty;
        public object EmailContacto { get; set; } = string.Empty;
        public DateTime FechaRespuesta { get; set; }
    }

    public class RespuestaDTE_RespuestaEnvios
    {
        public object NombreArchivo { get; set; } = string.Empty;
        public DateTime FechaRecepcionEnvio { get; set; }
        public object CodigoEnvio { get; set; } = string.Empty;
        public object IDEnvio { get; set; } = string.Empty;
        public object Digest { get; set; } = string.Empty;
        public object RutEmisor { get; set; } = string.Empty;
        public object RutReceptor { get; set; } = string.Empty;
        public Tipos.EstadoRecepcionEnvio EstadoRecepcionEnvio { get; set; }
        public string GlosaEstadoRecepcion { get; set; } = string.Empty;
        public int NumeroDocumentos { get; set; }
        public List<TablaDocumentosIncluidosEnvio> RecepcionDTE { get; set; } = new List<TablaDocumentosIncluidosEnvio>();
    }

    public class TablaDocumentosIncluidosEnvio
    {
        public object TipoDocumento { get; set; } = string.Empty;
        public object Folio { get; set; } = string.Empty;
        public object FechaDocumento { get; set; } = string.Empty;
        public object RutEmisor { get; set; } = string.Empty;
        public object RutReceptor { get; set; } = string.Empty;
        public object MontoTotal { get; set; } = string.Empty;
        public Tipos.EstadoRecepcionDocumento EstadoDocumento { get; set; }
        public string GlosaEstadoRecepcionDocumento { get; set; } = string.Empty;
    }
}
