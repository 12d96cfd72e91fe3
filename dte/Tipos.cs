using System.ComponentModel;

namespace dte.Tipos
{
    /// <summary>Ambiente del SII: certificación (maullin) o producción (palena).</summary>
    public enum AmbienteSii { Certificacion, Produccion }

    /// <summary>Estado de un DTE en la respuesta comercial (ResultadoDTE/EstadoDTE).</summary>
    public enum EstadoDTE
    {
        [Description("DTE Aceptado OK")] Aceptado = 0,
        [Description("DTE Aceptado con Discrepancias")] AceptadoConDiscrepancias = 1,
        [Description("DTE Rechazado")] Rechazado = 2
    }

    /// <summary>Estado de recepción de cada DTE de un envío (RecepcionDTE/EstadoRecepDTE).</summary>
    public enum EstadoRecepcionDocumento
    {
        [Description("DTE Recibido OK")] DocumentoRecibidoOk = 0,
        [Description("DTE No Recibido - Error de Firma")] ErrorFirma = 1,
        [Description("DTE No Recibido - Error en RUT Emisor")] ErrorRutEmisor = 2,
        [Description("DTE No Recibido - Error en RUT Receptor")] ErrorRutReceptor = 3,
        [Description("DTE No Recibido - DTE Repetido")] DocumentoRepetido = 4,
        [Description("DTE No Recibido - Otros")] DocumentoRechazadoSII = 99
    }

    /// <summary>Estado de recepción de un envío (RecepcionEnvio/EstadoRecepEnv).</summary>
    public enum EstadoRecepcionEnvio
    {
        [Description("Envío Recibido Conforme")] EnvioRecibidoOk = 0,
        [Description("Envío Rechazado - Error de Schema")] ErrorSchema = 1,
        [Description("Envío Rechazado - Error de Firma")] ErrorFirma = 2,
        [Description("Envío Rechazado - RUT Receptor No Corresponde")] RutReceptorNoCorresponde = 3,
        [Description("Envío Rechazado - Archivo Repetido")] ArchivoRepetido = 90,
        [Description("Envío Rechazado - Archivo Ilegible")] ArchivoIlegible = 91,
        [Description("Envío Rechazado - Otros")] EnvioRechazado = 99
    }

    /// <summary>Tipo de movimiento de un descuento o recargo global (DscRcgGlobal/TpoMov).</summary>
    public enum TipoDescuentoRecargo { Descuento = 'D', Recargo = 'R' }
}
