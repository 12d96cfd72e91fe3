/*
 * Reads an SII EnvioDTE XML into plain objects: the Caratula, the SetDTE ID, the signature's
 * DigestValue and, for each DTE, its header, detail lines, global discounts or surcharges,
 * references and stamp. leerEnvioDTEXML does the whole walk with the Helper functions, optionally
 * checks signatures first, and returns a new EnvioDTE instead of filling the instance it is called
 * on. Most values stay as the strings read, typed as object, and the classes below start with
 * empty strings, so fields that are not filled still hold one.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using static dte.Helper;

namespace dte
{
    /// <summary>Envío de DTE (EnvioDTE del SII) leído desde su XML: carátula, ID del SetDTE, Digest de su firma y cada DTE.</summary>
    public class EnvioDTE
    {
        public EnvioDTE_Caratula Caratula { get; set; } = new EnvioDTE_Caratula();
        public object IDEnvioDTE { get; set; } = string.Empty;
        public object Digest { get; set; } = string.Empty;
        public XmlDocument EnvioDTEFirmado { get; set; }
        public List<DTE> DTEincluidos { get; set; } = new List<DTE>();

        /// <summary>Lee el envío; con validarFirma verifica sus firmas y las de cada documento (CryptographicException si alguna falla).</summary>
        public EnvioDTE leerEnvioDTEXML(string xml, bool validarFirma)
        {
            XmlDocument doc = Cargar(xml);
            XmlElement set = Elemento(doc.DocumentElement, "SetDTE"), car = Elemento(set, "Caratula");
            // A wrong root name or a missing Caratula stops the read with an XmlException before
            // any signature is checked.
            if (doc.DocumentElement.LocalName != "EnvioDTE" || car == null) throw new XmlException("El XML no es un EnvioDTE.");
            List<XmlElement> dtes = Elementos(set, "DTE").ToList();
            // The IDs to check are each DTE's Documento ID followed by the SetDTE ID, so both the
            // document signatures and the envelope signature are covered; a DTE without a
            // Documento contributes a null ID.
            if (validarFirma) Validar(doc, dtes.Select(d => Elemento(d, "Documento")?.GetAttribute("ID")).Concat(new[] { set.GetAttribute("ID") }));
            // The whole parsed document is kept in EnvioDTEFirmado. IDEnvioDTE is the SetDTE ID
            // attribute, or an empty string when it is absent. Digest is the DigestValue under the
            // root's Signature/SignedInfo/Reference, the pair RespuestaDTE's RecepcionEnvio
            // carries as EnvioDTEID and Digest.
            EnvioDTE env = new EnvioDTE { EnvioDTEFirmado = doc, IDEnvioDTE = set.GetAttribute("ID"), Digest = Valor(doc.DocumentElement, "Signature", "SignedInfo", "Reference", "DigestValue") };
            // The dates go through Fecha and the resolution number through Entero; the RUTs stay
            // as strings.
            env.Caratula = new EnvioDTE_Caratula
            {
                RutEmisor = Valor(car, "RutEmisor"), RutEnvia = Valor(car, "RutEnvia"), RutReceptor = Valor(car, "RutReceptor"),
                FechaResolucion = Fecha(Valor(car, "FchResol")), NumeroResolucion = Entero(Valor(car, "NroResol")), TimeStamp = Fecha(Valor(car, "TmstFirmaEnv"))
            };
            // DTE elements are handled in document order, so DTEincluidos keeps their order in the
            // SetDTE.
            foreach (XmlElement d in dtes)
            {
                // Each DTE's data sits under Documento, with the header split below into IdDoc,
                // Emisor, Receptor and Totales.
                XmlElement docu = Elemento(d, "Documento"), enc = Elemento(docu, "Encabezado");
                // From Totales only the listed amounts and each ImptoReten's MontoImp are kept;
                // detail quantities, prices, rates and amounts all stay as text, so callers parse
                // them.
                XmlElement id = Elemento(enc, "IdDoc"), em = Elemento(enc, "Emisor"), re = Elemento(enc, "Receptor"), tot = Elemento(enc, "Totales");
                // DTEsolo and DTETimbradoFirmado get the same text, the whole DTE element as
                // OuterXml. All lists keep document order. Each DscRcgGlobal needs a non-empty
                // TpoMov, because its first character is cast to TipoDescuentoRecargo, so that
                // enum's values are the character codes. IndExeDR counts as exempt only when it is
                // exactly "1".
                env.DTEincluidos.Add(new DTE
                {
                    DTEsolo = d.OuterXml, DTETimbradoFirmado = d.OuterXml, TimbreTED = Timbre(Elemento(docu, "TED")),
                    EncabezadoDocumento = new DTE_EncabezadoDocumento
                    {
                        TipoDTE = Valor(id, "TipoDTE"), Folio = Valor(id, "Folio"), Fecha = Valor(id, "FchEmis"), TipoGuia = Valor(id, "IndTraslado"), FormaPago = Valor(id, "FmaPago"),
                        RutEmisor = Valor(em, "RUTEmisor"), RazonSocialEmisor = Valor(em, "RznSoc"), GiroEmisor = Valor(em, "GiroEmis"),
                        DireccionEmisor = Valor(em, "DirOrigen"), ComunaEmisor = Valor(em, "CmnaOrigen"), CiudadEmisor = Valor(em, "CiudadOrigen"),
                        RutReceptor = Valor(re, "RUTRecep"), RazonSocialReceptor = Valor(re, "RznSocRecep"), GiroReceptor = Valor(re, "GiroRecep"),
                        DireccionReceptor = Valor(re, "DirRecep"), ComunaReceptor = Valor(re, "CmnaRecep"),
                        MontoNeto = Valor(tot, "MntNeto"), MontoExento = Valor(tot, "MntExe"), IVA = Valor(tot, "IVA"), MontoTotal = Valor(tot, "MntTotal"),
                        TablaImpuestosAdicORetenciones = Elementos(tot, "ImptoReten").Select(i => new DTE_TablaImpuestosAdicionalesRetenciones { ValorImpuestoRetencionAdicional = Valor(i, "MontoImp") }).ToList()
                    },
                    DetalleDocumento = Elementos(docu, "Detalle").Select(l => new DTE_DetalleDocumento
                    {
                        IndicadorExencion = Valor(l, "IndExe"), NombreItem = Valor(l, "NmbItem"), DescripcionAdicionalItem = Valor(l, "DscItem"),
                        CantidadItem = Valor(l, "QtyItem"), PrecioUnitarioItem = Valor(l, "PrcItem"), TasaDescuento = Valor(l, "DescuentoPct"), MontoDescuento = Valor(l, "DescuentoMonto"),
                        TasaRecargo = Valor(l, "RecargoPct"), MontoRecargo = Valor(l, "RecargoMonto"), MontoItem = Valor(l, "MontoItem")
                    }).ToList(),
                    DescuentoRecargos = Elementos(docu, "DscRcgGlobal").Select(g => new DTE_DescuentosRecargos
                    {
                        TipoMovimiento = (Tipos.TipoDescuentoRecargo)Valor(g, "TpoMov")[0], Glosa = Valor(g, "GlosaDR"), Valor = Valor(g, "ValorDR"), IndicadorExencion = Valor(g, "IndExeDR") == "1"
                    }).ToList(),
                    ReferenciaDocumento = Elementos(docu, "Referencia").Select(r => new DTE_ReferenciaDocumento
                    {
                        TipoDocumentoReferencia = Valor(r, "TpoDocRef"), FolioReferencia = Valor(r, "FolioRef"), FechaReferencia = Valor(r, "FchRef"), RazonReferencia = Valor(r, "RazonRef")
                    }).ToList()
                });
            }
            return env;
        }

        // El TED como está en el documento: OuterXml le agrega la declaración del espacio de nombres que hereda.
        private static string Timbre(XmlElement ted)
        {
            // A null TED gives null. A TED that declares xmlns itself is returned as is, because
            // that declaration really is in the source.
            if (ted == null || ted.HasAttribute("xmlns")) return ted?.OuterXml;
            string xml = ted.OuterXml, declaracion = " xmlns=\"" + ted.NamespaceURI + "\"";
            // For example, a TED in default namespace N serialises as <TED xmlns="N"
            // version="1.0">…, and cutting the first ' xmlns="N"' gives <TED version="1.0">…. If
            // the text is not found, the string is returned unchanged.
            int i = xml.IndexOf(declaracion);
            return i < 0 ? xml : xml.Remove(i, declaracion.Length);
        }
    }

    public class EnvioDTE_Caratula
    {
        public object RutEmisor { get; set; } = string.Empty;
        public object RutEnvia { get; set; } = string.Empty;
        public object RutReceptor { get; set; } = string.Empty;
        public object FechaResolucion { get; set; } = string.Empty;
        public object NumeroResolucion { get; set; } = string.Empty;
        public object TimeStamp { get; set; } = string.Empty;
    }

    public class DTE
    {
        public DTE_EncabezadoDocumento EncabezadoDocumento { get; set; } = new DTE_EncabezadoDocumento();
        public List<DTE_DetalleDocumento> DetalleDocumento { get; set; } = new List<DTE_DetalleDocumento>();
        public List<DTE_DescuentosRecargos> DescuentoRecargos { get; set; } = new List<DTE_DescuentosRecargos>();
        public List<DTE_ReferenciaDocumento> ReferenciaDocumento { get; set; } = new List<DTE_ReferenciaDocumento>();
        /// <summary>
        /// Holds the TED text without the inherited namespace declaration, or null when the
        /// document has no TED.
        /// </summary>
        public string TimbreTED { get; set; } = string.Empty;
        public object DTEsolo { get; set; } = string.Empty;
        public object DTETimbradoFirmado { get; set; } = string.Empty;
    }

    public class DTE_EncabezadoDocumento
    {
        public object TipoDTE { get; set; } = string.Empty;
        public object Folio { get; set; } = string.Empty;
        public object Fecha { get; set; } = string.Empty;
        public object TipoGuia { get; set; } = string.Empty;
        public object FormaPago { get; set; } = string.Empty;
        public object RutEmisor { get; set; } = string.Empty;
        public object RazonSocialEmisor { get; set; } = string.Empty;
        public object GiroEmisor { get; set; } = string.Empty;
        public object DireccionEmisor { get; set; } = string.Empty;
        public object ComunaEmisor { get; set; } = string.Empty;
        public object CiudadEmisor { get; set; } = string.Empty;
        public object RutReceptor { get; set; } = string.Empty;
        public object RazonSocialReceptor { get; set; } = string.Empty;
        public object GiroReceptor { get; set; } = string.Empty;
        public object DireccionReceptor { get; set; } = string.Empty;
        public object ComunaReceptor { get; set; } = string.Empty;
        public object MontoNeto { get; set; } = string.Empty;
        public object MontoExento { get; set; } = string.Empty;
        public object IVA { get; set; } = string.Empty;
        public object MontoTotal { get; set; } = string.Empty;
        public List<DTE_TablaImpuestosAdicionalesRetenciones> TablaImpuestosAdicORetenciones { get; set; } = new List<DTE_TablaImpuestosAdicionalesRetenciones>();
    }

    public class DTE_TablaImpuestosAdicionalesRetenciones
    {
        public object ValorImpuestoRetencionAdicional { get; set; } = string.Empty;
    }

    public class DTE_DetalleDocumento
    {
        public object IndicadorExencion { get; set; } = string.Empty;
        public object NombreItem { get; set; } = string.Empty;
        public object DescripcionAdicionalItem { get; set; } = string.Empty;
        public object CantidadItem { get; set; } = string.Empty;
        public object PrecioUnitarioItem { get; set; } = string.Empty;
        public object TasaDescuento { get; set; } = string.Empty;
        public object MontoDescuento { get; set; } = string.Empty;
        public object TasaRecargo { get; set; } = string.Empty;
        public object MontoRecargo { get; set; } = string.Empty;
        public object MontoItem { get; set; } = string.Empty;
    }

    public class DTE_DescuentosRecargos
    {
        /// <summary>
        /// Defaults to Descuento, so an entry built without reading TpoMov counts as a discount.
        /// </summary>
        public object TipoMovimiento { get; set; } = Tipos.TipoDescuentoRecargo.Descuento;
        public object Glosa { get; set; } = string.Empty;
        public object Valor { get; set; } = string.Empty;
        /// <summary>
        /// Holds a bool, set to true when read only for IndExeDR "1".
        /// </summary>
        public object IndicadorExencion { get; set; } = false;
    }

    public class DTE_ReferenciaDocumento
    {
        public object TipoDocumentoReferencia { get; set; } = string.Empty;
        public object FolioReferencia { get; set; } = string.Empty;
        public object FechaReferencia { get; set; } = string.Empty;
        public object RazonReferencia { get; set; } = string.Empty;
    }
}
