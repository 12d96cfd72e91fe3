namespace Obj_Compras
{
    public class Obj_Pago : Obj_Base
    {
        public object Cod_Pago { get { return Get(); } set { Set(value); } }
    }
}

// G_ExportaPago también importa los objetos de producción.
namespace Obj_Produccion { }
