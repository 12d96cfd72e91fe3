/*
 * Holds a shelf and its container, each with a code, description and validity flag; setFactura
 * sends only the two descriptions, as @estante and @contenedor.
 */
namespace Obj_Compras
{
    public class Obj_Estante : Obj_Base
    {
        public Obj_Estante() { }

        public object Cod_Contenedor { get { return Get(); } set { Set(value); } }
        public object Cod_Estante { get { return Get(); } set { Set(value); } }
        public object Descripcion_Contenedor { get { return Get(); } set { Set(value); } }
        public object Descripcion_Estante { get { return Get(); } set { Set(value); } }
        public object Vigente_Contenedor { get { return Get(); } set { Set(value); } }
        public object Vigente_Estante { get { return Get(); } set { Set(value); } }
    }
}
