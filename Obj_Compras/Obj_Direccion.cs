/*
 * Holds one address record: street, commune, city and postal data, phones, fax and email, contact,
 * schedule, reference, GPS and flags such as CasaMatriz and Vigente, all typed object and routed
 * through the inherited Get and Set. BD_Factura.setFactura reads only Direccion from it and sends
 * it as the @direccion parameter.
 */
namespace Obj_Compras
{
    public class Obj_Direccion : Obj_Base
    {
        public Obj_Direccion() { }

        public object CasaMatriz { get { return Get(); } set { Set(value); } }
        public object Casilla { get { return Get(); } set { Set(value); } }
        public object Ciudad { get { return Get(); } set { Set(value); } }
        public object Cod_Direccion { get { return Get(); } set { Set(value); } }
        public object Codigo_Postal { get { return Get(); } set { Set(value); } }
        public object Comuna { get { return Get(); } set { Set(value); } }
        public object Contacto { get { return Get(); } set { Set(value); } }
        public object Direccion { get { return Get(); } set { Set(value); } }
        public object Email { get { return Get(); } set { Set(value); } }
        public object Fax { get { return Get(); } set { Set(value); } }
        public object GPS { get { return Get(); } set { Set(value); } }
        public object GSC { get { return Get(); } set { Set(value); } }
        public object Horario { get { return Get(); } set { Set(value); } }
        public object Referencia { get { return Get(); } set { Set(value); } }
        public object SucursalSII { get { return Get(); } set { Set(value); } }
        public object Telefono1 { get { return Get(); } set { Set(value); } }
        public object Telefono2 { get { return Get(); } set { Set(value); } }
        public object Vigente { get { return Get(); } set { Set(value); } }
    }
}
