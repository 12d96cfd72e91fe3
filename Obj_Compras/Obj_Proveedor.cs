/*
 * Holds a supplier's identity (RUT, DV, Razon_Social, Nombre_Fantasia), addresses, contacts, bank
 * and deposit data, credit terms and validity flag. setFactura sends RUT, DV and Razon_Social, and
 * uses EmailFacturacion and RutCompleto to address and identify the goods receipt and its ID.
 */
namespace Obj_Compras
{
    public class Obj_Proveedor : Obj_Base
    {
        public Obj_Proveedor() { }

        public object Banco { get { return Get(); } set { Set(value); } }
        public object Ciudad { get { return Get(); } set { Set(value); } }
        public object Cod_Proveedor { get { return Get(); } set { Set(value); } }
        public object Comuna { get { return Get(); } set { Set(value); } }
        public object Contacto { get { return Get(); } set { Set(value); } }
        public object Cuenta_Bancaria { get { return Get(); } set { Set(value); } }
        public object DiasCredito { get { return Get(); } set { Set(value); } }
        public object Direccion { get { return Get(); } set { Set(value); } }
        public object Direccion_Alternativa { get { return Get(); } set { Set(value); } }
        public object DV { get { return Get(); } set { Set(value); } }
        public object Email { get { return Get(); } set { Set(value); } }
        public object EmailFacturacion { get { return Get(); } set { Set(value); } }
        public object Fax { get { return Get(); } set { Set(value); } }
        public object MontoCredito { get { return Get(); } set { Set(value); } }
        public object Nombre_Fantasia { get { return Get(); } set { Set(value); } }
        public object NombreDeposito { get { return Get(); } set { Set(value); } }
        public object ProductosServicios { get { return Get(); } set { Set(value); } }
        public object Razon_Social { get { return Get(); } set { Set(value); } }
        public object RUT { get { return Get(); } set { Set(value); } }
        // El RUT completo ("96555666-4") da también RUT y DV, que son los que se guardan.
        public object RutCompleto
        {
            get { return Get(); }
            // RUT and DV are split out only when the text has exactly one hyphen: "12345678-K"
            // gives RUT "12345678" and DV "K". Null (read as ""), "12345678" or "1-2-3" leave RUT
            // and DV as they were. The full text is stored either way, and the getter returns that
            // stored value, not one rebuilt from RUT and DV.
            set { Set(value); string[] r = (value ?? "").ToString().Split('-'); if (r.Length == 2) { RUT = r[0]; DV = r[1]; } }
        }
        public object RutDeposito { get { return Get(); } set { Set(value); } }
        public object Telefono1 { get { return Get(); } set { Set(value); } }
        public object Telefono2 { get { return Get(); } set { Set(value); } }
        public object Vigente { get { return Get(); } set { Set(value); } }
    }
}
