namespace Obj_Compras
{
    /// <summary>
    /// Factura de proveedor.
    /// </summary>
    public class Obj_Factura : Obj_Base
    {
        public Obj_Factura() { }

        public object Anulada { get { return Get(); } set { Set(value); } }
        public object Cod_Factura { get { return Get(); } set { Set(value); } }
        public Obj_Recibos ReciboMercaderias { get; set; } = new Obj_Recibos();
    }
}
