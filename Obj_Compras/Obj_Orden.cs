/*
 * Holds a purchase order's data: purchase, delivery and payment dates, tax, IVA, subtotal and
 * total, several observation texts and an Anulada flag, along with unit price, quantity and unit
 * total, all typed object through the inherited Get and Set. BD_Factura.setFactura reads only
 * Cod_Orden from it.
 */
namespace Obj_Compras
{
    public class Obj_Orden : Obj_Base
    {
        public Obj_Orden() { }

        public object Anulada { get { return Get(); } set { Set(value); } }
        public object Cantidad { get { return Get(); } set { Set(value); } }
        public object Cod_Orden { get { return Get(); } set { Set(value); } }
        public object Fecha_Compra { get { return Get(); } set { Set(value); } }
        public object Fecha_Entrega { get { return Get(); } set { Set(value); } }
        public object Fecha_Pago { get { return Get(); } set { Set(value); } }
        public object Impuesto { get { return Get(); } set { Set(value); } }
        public object IVA { get { return Get(); } set { Set(value); } }
        public object Nombre_Fecha_Entrega { get { return Get(); } set { Set(value); } }
        public object Observacion { get { return Get(); } set { Set(value); } }
        public object Observacion_Aprobacion { get { return Get(); } set { Set(value); } }
        public object Observacion_Interna { get { return Get(); } set { Set(value); } }
        public object PrecioUnitario { get { return Get(); } set { Set(value); } }
        public object SubTotal { get { return Get(); } set { Set(value); } }
        public object Total { get { return Get(); } set { Set(value); } }
        public object TotalUnitario { get { return Get(); } set { Set(value); } }
    }
}
