/*
 * Holds a received DTE envelope: its XML, digest, file name, sender and receiver RUTs and
 * resolution data. BD_Factura.setDocumentoDTE reads CodEnvioDTE from it to link each stored
 * document to its envelope.
 */
namespace Obj_Compras
{
    /// <summary>
    /// Envío de DTE recibido (EnvioDTE), como se guarda con setEnvioDTE.
    /// </summary>
    public class Obj_EnvioDTE : Obj_Base
    {
        public Obj_EnvioDTE() { }

        public object CodEnvioDTE { get { return Get(); } set { Set(value); } }
        public object Digest { get { return Get(); } set { Set(value); } }
        public object EnvioDTEXML { get { return Get(); } set { Set(value); } }
        public object FechaEnvio { get { return Get(); } set { Set(value); } }
        public object FechaResolucion { get { return Get(); } set { Set(value); } }
        public object IDEnvioDTE { get { return Get(); } set { Set(value); } }
        public object NombreArchivo { get { return Get(); } set { Set(value); } }
        public object NumeroResolucion { get { return Get(); } set { Set(value); } }
        public object RutEmisor { get { return Get(); } set { Set(value); } }
        public object RutEnvia { get { return Get(); } set { Set(value); } }
        public object RutReceptor { get { return Get(); } set { Set(value); } }
        public object Vigente { get { return Get(); } set { Set(value); } }
        /// <summary>
        /// Read-only and recomputed on every read by passing the current EnvioDTEXML to the
        /// inherited SinDeclaracion, so it follows any later change to EnvioDTEXML.
        /// </summary>
        public object EnvioDTEXML_SinDeclaracion { get { return SinDeclaracion(EnvioDTEXML); } }
    }
}
