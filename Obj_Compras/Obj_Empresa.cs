/*
 * Holds the buying company's code, display name, full RUT and logo flag; setFactura sends
 * Nombre_Fantasia as @empresa and uses RutCompleto as the receipt's issuer.
 */
namespace Obj_Compras
{
    public class Obj_Empresa : Obj_Base
    {
        public Obj_Empresa() { }

        public object Cod_Empresa { get { return Get(); } set { Set(value); } }
        public object GSCUsarLogo { get { return Get(); } set { Set(value); } }
        public object Nombre_Fantasia { get { return Get(); } set { Set(value); } }
        public object RutCompleto { get { return Get(); } set { Set(value); } }
    }
}
