namespace Obj_Compras
{
    /// <summary>
    /// Respuesta DTE (acuse de recibo o respuesta comercial). Estado guarda el número del estado: un
    /// valor de enumeración (EstadoRecepcionEnvio, EstadoDTE) se guarda como su número.
    /// </summary>
    public class Obj_Respuesta : Obj_Base
    {
        public Obj_Respuesta() { }

        public object CodRespuestaDTE { get { return Get(); } set { Set(value); } }
        public object Contacto { get { return Get(); } set { Set(value); } }
        public object CorreoContacto { get { return Get(); } set { Set(value); } }
        public object EmailRecibe { get { return Get(); } set { Set(value); } }
        public object Fecha { get { return Get(); } set { Set(value); } }
        public object GlosaEstado { get { return Get(); } set { Set(value); } }
        public object NumeroDetalles { get { return Get(); } set { Set(value); } }
        public object RespuestaDTE { get { return Get(); } set { Set(value); } }
        public object RespuestaXML { get { return Get(); } set { Set(value); } }
        public object RutRecibe { get { return Get(); } set { Set(value); } }
        public object RutResponde { get { return Get(); } set { Set(value); } }
        public object TelefonoContacto { get { return Get(); } set { Set(value); } }
        public object Estado { get { return Get(); } set { Set(value is System.Enum ? System.Convert.ToInt32(value) : value); } }
        public bool Enviada { get; set; }
    }
}
