/*
 * Holds a goods receipt's signer, recipient email, issuer and receiver RUTs, envelope ID and XML;
 * setFactura fills the address and ID fields just before sending.
 */
namespace Obj_Compras
{
    /// <summary>
    /// Recibo de mercaderías o servicios (EnvioRecibos) de un documento recibido.
    /// </summary>
    public class Obj_Recibos : Obj_Base
    {
        public Obj_Recibos() { }

        public object EmailDestinatario { get { return Get(); } set { Set(value); } }
        public object EnvioRecibos { get { return Get(); } set { Set(value); } }
        public object IDEnvioRecibo { get { return Get(); } set { Set(value); } }
        public object NombreFirmante { get { return Get(); } set { Set(value); } }
        public object ReciboXML { get { return Get(); } set { Set(value); } }
        public object RecintoRecibo { get { return Get(); } set { Set(value); } }
        public object RutEmisorRecibo { get { return Get(); } set { Set(value); } }
        public object RutFirmante { get { return Get(); } set { Set(value); } }
        public object RutReceptorRecibo { get { return Get(); } set { Set(value); } }
        public object ReciboXML_SinDeclaracion { get { return SinDeclaracion(ReciboXML); } }
        /// <summary>
        /// Auto-property that starts false. setFactura sends the receipt only while it is false,
        /// and setFacturaEnvioRecibo stores it in the factura row.
        /// </summary>
        public bool ReciboEnviado { get; set; }
    }
}
