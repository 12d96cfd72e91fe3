/*
 * Holds a unit of measure with a description, a Factor and an Operando, all typed object through
 * the inherited Get and Set.
 */
namespace Obj_Compras
{
    public class Obj_Unidad_Medida : Obj_Base
    {
        public Obj_Unidad_Medida() { }

        public object Descripcion { get { return Get(); } set { Set(value); } }
        public object Factor { get { return Get(); } set { Set(value); } }
        public object Operando { get { return Get(); } set { Set(value); } }
        public object Unidad_Medida { get { return Get(); } set { Set(value); } }
    }
}
