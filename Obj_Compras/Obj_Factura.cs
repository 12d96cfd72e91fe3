/*
 * Holds the header amounts (Neto, Exento, IVA, OtrosImpuestos, Total), the accounting month and
 * year, the DTE XML and the envelope link, plus the lines and the goods receipt.
 * BD_Factura.setFactura sends every header field as a stored-procedure parameter, writes the
 * returned code back into Cod_Factura, then saves each row of DetalleFactura under that code.
 */
namespace Obj_Compras
{
    /// <summary>
    /// Factura de proveedor.
    /// </summary>
    public class Obj_Factura : Obj_Base
    {
        public Obj_Factura() { }

        public object Anulada { get { return Get(); } set { Set(value); } }
        public object Anio_Contable { get { return Get(); } set { Set(value); } }
        public object Cod_Factura { get { return Get(); } set { Set(value); } }
        public object CodEnvioDTE { get { return Get(); } set { Set(value); } }
        public object DTE { get { return Get(); } set { Set(value); } }
        public object Exento { get { return Get(); } set { Set(value); } }
        public object Fecha_Factura { get { return Get(); } set { Set(value); } }
        public object IVA { get { return Get(); } set { Set(value); } }
        public object Mes_Contable { get { return Get(); } set { Set(value); } }
        public object Neto { get { return Get(); } set { Set(value); } }
        public object Numero_Factura { get { return Get(); } set { Set(value); } }
        public object Observacion { get { return Get(); } set { Set(value); } }
        public object OtrosImpuestos { get { return Get(); } set { Set(value); } }
        public object TipoDocumento { get { return Get(); } set { Set(value); } }
        public object Total { get { return Get(); } set { Set(value); } }
        /// <summary>
        /// Líneas: Cantidad, Descripción, Precio Unitario, Exento y Total Unitario, como las da el DTE.
        /// </summary>
        public System.Data.DataTable DetalleFactura { get; set; }
        /// <summary>
        /// Created with the object, so setFactura, which reads it without a null check, always
        /// finds one unless a caller assigns null.
        /// </summary>
        public Obj_Recibos ReciboMercaderias { get; set; } = new Obj_Recibos();
    }
}
