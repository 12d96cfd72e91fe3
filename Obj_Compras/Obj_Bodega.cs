/*
 * Holds a warehouse code and description, each kept through the inherited Get and Set.
 */
namespace Obj_Compras
{
    public class Obj_Bodega : Obj_Base
    {
        public Obj_Bodega() { }

        public object Cod_Bodega { get { return Get(); } set { Set(value); } }
        public object Descripcion { get { return Get(); } set { Set(value); } }
    }
}
