/*
 * Carries a dispatch's data: header fields such as origin, destination, driver, plate and route;
 * item fields such as product, brand and quantity; and a FechaDesde and FechaHasta pair. Every
 * property is typed object and goes through the inherited Get and Set, so callers convert values
 * themselves when they read them.
 */
namespace Obj_Compras
{
    public class Obj_Despacho : Obj_Base
    {
        public Obj_Despacho() { }

        /// <summary>
        /// Forwards permitirVacios to the base constructor, while the parameterless constructor
        /// leaves the base default in place.
        /// </summary>
        public Obj_Despacho(bool permitirVacios) : base(permitirVacios) { }

        public object Anulado { get { return Get(); } set { Set(value); } }
        public object AprobadoPor { get { return Get(); } set { Set(value); } }
        public object BodegaOrigen { get { return Get(); } set { Set(value); } }
        public object Cantidad { get { return Get(); } set { Set(value); } }
        public object CantidadGuias { get { return Get(); } set { Set(value); } }
        public object Chofer { get { return Get(); } set { Set(value); } }
        public object Cod_Despacho { get { return Get(); } set { Set(value); } }
        public object CodBodega { get { return Get(); } set { Set(value); } }
        public object CodProducto { get { return Get(); } set { Set(value); } }
        public object ComunaDestino { get { return Get(); } set { Set(value); } }
        public object DescripcionMarca { get { return Get(); } set { Set(value); } }
        public object Destino { get { return Get(); } set { Set(value); } }
        /// <summary>
        /// Typed object like the rest, unlike the DataTable detail properties of Obj_Entrega and
        /// Obj_Factura, so a caller must cast whatever list it stored here.
        /// </summary>
        public object DetalleEgresoLista { get { return Get(); } set { Set(value); } }
        public object DireccionDestino { get { return Get(); } set { Set(value); } }
        public object FechaDesde { get { return Get(); } set { Set(value); } }
        public object FechaEgreso { get { return Get(); } set { Set(value); } }
        public object FechaEntrega { get { return Get(); } set { Set(value); } }
        public object FechaHasta { get { return Get(); } set { Set(value); } }
        public object FechaSolicitud { get { return Get(); } set { Set(value); } }
        public object Formato { get { return Get(); } set { Set(value); } }
        public object Motivo { get { return Get(); } set { Set(value); } }
        public object Observacion { get { return Get(); } set { Set(value); } }
        public object Patente { get { return Get(); } set { Set(value); } }
        public object Proceso { get { return Get(); } set { Set(value); } }
        public object Producto { get { return Get(); } set { Set(value); } }
        public object Ruta { get { return Get(); } set { Set(value); } }
        public object RutChofer { get { return Get(); } set { Set(value); } }
        public object RutDestino { get { return Get(); } set { Set(value); } }
        public object SolicitadoPor { get { return Get(); } set { Set(value); } }
        public object TotalProducto { get { return Get(); } set { Set(value); } }
    }
}
