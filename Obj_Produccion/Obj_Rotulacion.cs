/*
 * Holds a product lot's reception controls: lot number, reception and expiry dates, sample size
 * and unit, product and vehicle temperatures, pH, net weight, packaging, transport conditions,
 * driver and plate, and the evaluation and acceptance results. It lives in Obj_Produccion but
 * derives from Obj_Compras.Obj_Base, which the using directive brings in. It therefore reaches its
 * values through the same Get and Set as the purchase objects.
 */
using Obj_Compras;

namespace Obj_Produccion
{
    /// <summary>
    /// Rotulación (trazabilidad) de un producto recibido: lote, fechas y controles de recepción.
    /// </summary>
    public class Obj_Rotulacion : Obj_Base
    {
        /// <summary>
        /// Only constructor, so callers must pass permitirVacios, which goes unchanged to the base.
        /// </summary>
        public Obj_Rotulacion(bool permitirVacios) : base(permitirVacios) { }
        public object CantidadMuestreada { get { return Get(); } set { Set(value); } }
        public object CodRotulacion { get { return Get(); } set { Set(value); } }
        public object CondicionesTransporte { get { return Get(); } set { Set(value); } }
        public object Envase { get { return Get(); } set { Set(value); } }
        public object EspecificacionesTecnicas { get { return Get(); } set { Set(value); } }
        public object EstadoAceptacion { get { return Get(); } set { Set(value); } }
        public object Evaluacion { get { return Get(); } set { Set(value); } }
        public object FechaRecepcion { get { return Get(); } set { Set(value); } }
        public object FechaVencimiento { get { return Get(); } set { Set(value); } }
        public object NombreChofer { get { return Get(); } set { Set(value); } }
        public object NumeroLote { get { return Get(); } set { Set(value); } }
        public object Observacion { get { return Get(); } set { Set(value); } }
        public object Patente { get { return Get(); } set { Set(value); } }
        public object PesoNeto { get { return Get(); } set { Set(value); } }
        public object PH { get { return Get(); } set { Set(value); } }
        public object Rotulo { get { return Get(); } set { Set(value); } }
        public object TemperaturaProducto { get { return Get(); } set { Set(value); } }
        public object TemperaturaVehiculo { get { return Get(); } set { Set(value); } }
        public object UnidadMedidaMuestra { get { return Get(); } set { Set(value); } }
        public object Verificacion { get { return Get(); } set { Set(value); } }
    }
}
