/*
 * Reads and writes the SII RespuestaDTE XML that answers an EnvioDTE. leerRespuestaDTE parses a
 * received reply into a new RespuestaDTE, optionally checking the signature on Resultado.
 * crearRespuestaDTE goes the other way: it builds the XML from the object's Caratula,
 * RespuestasEnvios and ResultadosDTE, signs it and stores the text back in RespuestaXML. State
 * codes travel as integers that are converted to and from the Tipos enums.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using System.Xml;
using static dte.Helper;

namespace dte
{
    /// <summary>Respuesta a un envío de DTE (RespuestaDTE del SII): acuse de recibo del envío y de sus documentos; RespuestaXML es su XML firmado.</summary>
    public class RespuestaDTE
    {
        public object IDResultado { get; set; } = string.Empty;
        public RespuestaDTE_Caratula Caratula { get; set; } = new RespuestaDTE_Caratula();
        public List<RespuestaDTE_RespuestaEnvios> RespuestasEnvios { get; set; } = new List<RespuestaDTE_RespuestaEnvios>();
        public List<RespuestaDTE_ResultadoDTE> ResultadosDTE { get; set; } = new List<RespuestaDTE_ResultadoDTE>();
        /// <summary>
        /// Holds the input text after leerRespuestaDTE, and the signed output after
        /// crearRespuestaDTE.
        /// </summary>
        public object RespuestaXML { get; set; } = string.Empty;

        /// <summary>Lee una respuesta; con validarFirma verifica su firma (CryptographicException si falla).</summary>
        public RespuestaDTE leerRespuestaDTE(string xml, bool validarFirma)
        {
            XmlDocument doc = Cargar(xml);
            // Everything hangs under Resultado; the root must be RespuestaDTE and Resultado must
            // hold a Caratula, or an XmlException is thrown.
            XmlElement res = Elemento(doc.DocumentElement, "Resultado"), car = Elemento(res, "Caratula");
            if (doc.DocumentElement.LocalName != "RespuestaDTE" || car == null) throw new XmlException("El XML no es una RespuestaDTE.");
            // Only the signature that references the Resultado ID is checked.
            if (validarFirma) Validar(doc, new[] { res.GetAttribute("ID") });
            // RespuestaXML keeps the exact input string, not a re-serialisation. State codes are
            // read as integers and cast to the Tipos enums, so a code with no matching member
            // still becomes an unnamed enum value. RecepcionEnvio elements and their RecepcionDTE
            // children are mapped in document order.
            return new RespuestaDTE
            {
                IDResultado = res.GetAttribute("ID"), RespuestaXML = xml,
                Caratula = new RespuestaDTE_Caratula
                {
                    RutEmisor = Valor(car, "RutResponde"), RutReceptor = Valor(car, "RutRecibe"), IDRespuesta = Valor(car, "IdRespuesta"), NumeroDetalles = Entero(Valor(car, "NroDetalles")),
                    Contacto = Valor(car, "NmbContacto"), TelefonoContacto = Valor(car, "FonoContacto"), EmailContacto = Valor(car, "MailContacto"), FechaRespuesta = Fecha(Valor(car, "TmstFirmaResp"))
                },
                RespuestasEnvios = Elementos(res, "RecepcionEnvio").Select(e => new RespuestaDTE_RespuestaEnvios
                {
                    NombreArchivo = Valor(e, "NmbEnvio"), FechaRecepcionEnvio = Fecha(Valor(e, "FchRecep")), CodigoEnvio = Valor(e, "CodEnvio"), IDEnvio = Valor(e, "EnvioDTEID"), Digest = Valor(e, "Digest"),
                    RutEmisor = Valor(e, "RutEmisor"), RutReceptor = Valor(e, "RutReceptor"), EstadoRecepcionEnvio = (Tipos.EstadoRecepcionEnvio)Entero(Valor(e, "EstadoRecepEnv")),
                    GlosaEstadoRecepcion = Valor(e, "RecepEnvGlosa"), NumeroDocumentos = Entero(Valor(e, "NroDTE")),
                    RecepcionDTE = Elementos(e, "RecepcionDTE").Select(d => new TablaDocumentosIncluidosEnvio
                    {
                        TipoDocumento = Valor(d, "TipoDTE"), Folio = Valor(d, "Folio"), FechaDocumento = Valor(d, "FchEmis"), RutEmisor = Valor(d, "RUTEmisor"), RutReceptor = Valor(d, "RUTRecep"),
                        MontoTotal = Valor(d, "MntTotal"), EstadoDocumento = (Tipos.EstadoRecepcionDocumento)Entero(Valor(d, "EstadoRecepDTE")), GlosaEstadoRecepcionDocumento = Valor(d, "RecepDTEGlosa")
                    }).ToList()
                }).ToList()
            };
        }

        /// <summary>Escribe el acuse de recibo (RespuestaDTE con Caratula y RecepcionEnvio) o la respuesta comercial (ResultadoDTE) firmado con el certificado en RespuestaXML.</summary>
        public void crearRespuestaDTE(RespuestaDTE respuesta, X509Certificate2 certificado)
        {
            // The document is built fresh on every call. respuesta's own IDResultado stays
            // unencoded, so reading this output back gives the encoded form as IDResultado.
            XmlDocument doc = new XmlDocument();
            XmlElement raiz = Agregar(doc, "RespuestaDTE"), res = Agregar(raiz, "Resultado");
            // For example, an IDResultado of 123 becomes _x0031_23, which is used both for the ID
            // attribute and for the signature reference below.
            string id = XmlConvert.EncodeLocalName(respuesta.IDResultado.ToString());   // un ID XML no empieza con dígito
            raiz.SetAttribute("version", "1.0");
            res.SetAttribute("ID", id);
            RespuestaDTE_Caratula c = respuesta.Caratula;
            // NroDetalles is written from NumeroDetalles as given, not counted from the lists, so
            // the caller must keep the two consistent.
            Agregar(res, "Caratula", "RutResponde", c.RutEmisor, "RutRecibe", c.RutReceptor, "IdRespuesta", c.IDRespuesta, "NroDetalles", c.NumeroDetalles,
                "NmbContacto", c.Contacto, "FonoContacto", c.TelefonoContacto, "MailContacto", c.EmailContacto, "TmstFirmaResp", Tmst(c.FechaRespuesta)).SetAttribute("version", "1.0");
            // Both loops always run, so whichever of RespuestasEnvios and ResultadosDTE holds
            // entries is written after the Caratula, in list order.
            foreach (RespuestaDTE_RespuestaEnvios e in respuesta.RespuestasEnvios)
            {
                // Dates are stamped through Tmst, and enum states are written as their integer
                // values, which leerRespuestaDTE casts back.
                XmlElement re = Agregar(res, "RecepcionEnvio", "NmbEnvio", e.NombreArchivo, "FchRecep", Tmst(e.FechaRecepcionEnvio), "CodEnvio", e.CodigoEnvio, "EnvioDTEID", e.IDEnvio,
                    "Digest", e.Digest, "RutEmisor", e.RutEmisor, "RutReceptor", e.RutReceptor, "EstadoRecepEnv", (int)e.EstadoRecepcionEnvio, "RecepEnvGlosa", e.GlosaEstadoRecepcion, "NroDTE", e.NumeroDocumentos);
                foreach (TablaDocumentosIncluidosEnvio d in e.RecepcionDTE)
                    Agregar(re, "RecepcionDTE", "TipoDTE", d.TipoDocumento, "Folio", d.Folio, "FchEmis", d.FechaDocumento, "RUTEmisor", d.RutEmisor, "RUTRecep", d.RutReceptor,
                        "MntTotal", d.MontoTotal, "EstadoRecepDTE", (int)d.EstadoDocumento, "RecepDTEGlosa", d.GlosaEstadoRecepcionDocumento);
            }
            // ResultadoDTE elements sit directly under Resultado, after all RecepcionEnvio
            // elements.
            foreach (RespuestaDTE_ResultadoDTE d in respuesta.ResultadosDTE)
                Agregar(res, "ResultadoDTE", "TipoDTE", d.TipoDocumento, "Folio", d.Folio, "FchEmis", d.FechaDocumento, "RUTEmisor", d.RutEmisor, "RUTRecep", d.RutReceptor,
                    "MntTotal", d.MontoTotal, "CodEnvio", d.CodigoEnvio, "EstadoDTE", (int)d.EstadoDTE, "EstadoDTEGlosa", d.GlosaEstadoDTE);
            // Signing comes after every element is added, because any later change to Resultado
            // would no longer match the signature.
            Firmar(raiz, id, certificado);
            // The signed text replaces RespuestaXML on the object passed in; nothing is returned.
            respuesta.RespuestaXML = doc.OuterXml;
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

    /// <summary>Respuesta comercial a un DTE (ResultadoDTE): su estado de aprobación.</summary>
    public class RespuestaDTE_ResultadoDTE : TablaDocumentosIncluidosEnvio
    {
        public object CodigoEnvio { get; set; } = string.Empty;
        /// <summary>
        /// Written as its integer in EstadoDTE; the inherited EstadoDocumento and its glosa are not
        /// written for a ResultadoDTE.
        /// </summary>
        public Tipos.EstadoDTE EstadoDTE { get; set; }
        public string GlosaEstadoDTE { get; set; } = string.Empty;
    }
}
