/*
 * Holds a year and month pair through the inherited Get and Set.
 */
namespace Obj_Compras
{
    public class Obj_Tiempo : Obj_Base
    {
        public Obj_Tiempo() { }

        public object Anio { get { return Get(); } set { Set(value); } }
        public object Mes { get { return Get(); } set { Set(value); } }
    }
}
