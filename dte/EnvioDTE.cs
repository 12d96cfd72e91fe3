using System;
using System.Collections.Generic;
using System.Xml;

namespace dte
{
    /// <summary>Envío de DTE (EnvioDTE del SII) leído desde su XML.</summary>
    public class EnvioDTE
    {
        public EnvioDTE_Caratula Caratula { get; set; } = new EnvioDTE_Caratula();
        public object IDEnvioDTE { get; set; } = string.Empty;
        public object Digest { get; set; } = string.Empty;
        public XmlDocument EnvioDTEFirmado { get; set; }
        public List<DTE> DTEincluidos { get; set; } = new List<DTE>();

        public EnvioDTE leerEnvioDTEXML(string xml, bool validarFirma)
        {
            throw new NotImplementedException();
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
        public object TipoMovimiento { get; set; } = Tipos.TipoDescuentoRecargo.Descuento;
        public object Glosa { get; set; } = string.Empty;
        public object Valor { get; set; } = string.Empty;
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
