/*
 * Holds a goods delivery tied to an order code, with its invoice or guide numbers, cancel flag and
 * a table of delivered lines.
 */
using System.Data;

namespace Obj_Compras
{
    public class Obj_Entrega : Obj_Base
    {
        public Obj_Entrega() { }

        public object Anulada { get { return Get(); } set { Set(value); } }
        public object Cantidad { get { return Get(); } set { Set(value); } }
        public object Cod_Entrega { get { return Get(); } set { Set(value); } }
        public object CodOrden { get { return Get(); } set { Set(value); } }
        /// <summary>
        /// Plain auto-property, not routed through Get and Set, so it starts null until a caller
        /// assigns a table.
        /// </summary>
        public DataTable DetalleEntrega { get; set; }
        public object Motivo { get { return Get(); } set { Set(value); } }
        public object NumeroFactura { get { return Get(); } set { Set(value); } }
        public object NumeroGuia { get { return Get(); } set { Set(value); } }
        public object Observacion { get { return Get(); } set { Set(value); } }
        public object TipoFactura { get { return Get(); } set { Set(value); } }
    }
}
