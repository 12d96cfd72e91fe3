/*
 * Holds a product's code, brand, packaging and units per package, plus bulk quantity and price;
 * its only constructor forwards permitirVacios to the base.
 */
namespace Obj_Compras
{
    public class Obj_Producto : Obj_Base
    {
        public Obj_Producto(bool permitirVacios) : base(permitirVacios) { }

        public object CantidadGranel { get { return Get(); } set { Set(value); } }
        public object Cod_Producto { get { return Get(); } set { Set(value); } }
        public object Embalaje { get { return Get(); } set { Set(value); } }
        public object Marca { get { return Get(); } set { Set(value); } }
        public object PrecioGranel { get { return Get(); } set { Set(value); } }
        public object UnidadesEmbalaje { get { return Get(); } set { Set(value); } }
    }
}
