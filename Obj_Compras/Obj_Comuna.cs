/*
 * Holds one commune value, read and written through the inherited Get and Set.
 */
namespace Obj_Compras
{
    public class Obj_Comuna : Obj_Base
    {
        public Obj_Comuna() { }

        public object Comuna { get { return Get(); } set { Set(value); } }
    }
}
