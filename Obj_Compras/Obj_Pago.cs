/*
 * Holds only a payment code, with just the implicit parameterless constructor.
 */
namespace Obj_Compras
{
    public class Obj_Pago : Obj_Base
    {
        public object Cod_Pago { get { return Get(); } set { Set(value); } }
    }
}
