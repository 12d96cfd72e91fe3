/*
 * Saves and reads DTE responses through SQL Server stored procedures. Reads go through
 * S_ConsultasGenericas with the getRespuestaDTEEnviada query. Both save paths feed the same
 * Guardar helper. One path takes a response the system sends (Obj_Respuesta) and the other a
 * response received from a supplier (dte.RespuestaDTE). Each flattens its data into fifteen
 * positional values, and Guardar calls setRespuestaDTE with them. Guardar opens and closes the
 * connection itself, so the connection must arrive closed.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Obj_Compras;

namespace SIC
{
    /// <summary>
    /// Respuestas DTE: las que el sistema envía (acuses de recibo, respuestas comerciales) y las que recibe.
    /// </summary>
    public class BD_Respuesta
    {
        /// <summary>
        /// When null, GetRespuestaDTEEnviada fills this from S_ConexionBD.getConexion and keeps it
        /// for later calls; Guardar only fills a local copy.
        /// </summary>
        private SqlConnection con = null;

        public BD_Respuesta() { }
        public BD_Respuesta(SqlConnection con)
        {
            this.con = con;
        }

        public DataTable GetRespuestaDTEEnviada(string filtroValor, string columna, string filtroAdicional)
        {
            if (con == null) con = S_ConexionBD.getConexion();
            // Results are sorted by "Código Respuesta"; filtroValor is matched against the chosen
            // column.
            return new S_ConsultasGenericas().BuscarCualquierColumna(columna, filtroValor, "", filtroAdicional, "", "getRespuestaDTEEnviada", "Código Respuesta", false, con);
        }

        /// <summary>
        /// Guarda la respuesta (nueva si no tiene código) y devuelve su código; con opcion "Enviada"
        /// solo la marca como enviada.
        /// </summary>
        public string SetRespuestaDTEEnviada(Obj_Respuesta respuesta, string opcion)
        {
            return Guardar(con, respuesta.CodRespuestaDTE, false, respuesta.RutResponde, respuesta.RutRecibe, respuesta.Estado, respuesta.GlosaEstado,
                respuesta.NumeroDetalles, respuesta.Fecha, respuesta.Contacto, respuesta.CorreoContacto, respuesta.TelefonoContacto, respuesta.EmailRecibe,
                respuesta.Enviada, respuesta.RespuestaXML, opcion);
        }

        /// <summary>
        /// Guarda una respuesta recibida de un proveedor, con el estado de su primer envío.
        /// </summary>
        public void SetRespuestaDTERecibida(dte.RespuestaDTE respuesta, SqlConnection con)
        {
            // A response with no envíos still gets saved, using the state and glosa of an empty
            // RespuestaEnvios object.
            dte.RespuestaDTE_RespuestaEnvios r = respuesta.RespuestasEnvios.Count > 0 ? respuesta.RespuestasEnvios[0] : new dte.RespuestaDTE_RespuestaEnvios();
            // A received response has no code of its own yet, so the code goes as DBNull. The
            // recibida flag is true, and email_recibe and opcion are empty.
            Guardar(con, DBNull.Value, true, respuesta.Caratula.RutEmisor, respuesta.Caratula.RutReceptor, (int)r.EstadoRecepcionEnvio, r.GlosaEstadoRecepcion,
                respuesta.Caratula.NumeroDetalles, respuesta.Caratula.FechaRespuesta, respuesta.Caratula.Contacto, respuesta.Caratula.EmailContacto,
                respuesta.Caratula.TelefonoContacto, DBNull.Value, false, respuesta.RespuestaXML, null);
        }

        private static string Guardar(SqlConnection con, params object[] valores)
        {
            // Names are paired with valores by position, so every caller must pass exactly these
            // fifteen values in this order.
            string[] nombres = { "@cod_respuesta", "@recibida", "@rut_responde", "@rut_recibe", "@estado", "@glosa_estado", "@numero_detalles", "@fecha",
                "@contacto", "@correo_contacto", "@telefono_contacto", "@email_recibe", "@enviada", "@respuesta_xml", "@opcion" };
            if (con == null) con = S_ConexionBD.getConexion();
            try
            {
                con.Open();
                SqlCommand cmd = new SqlCommand("setRespuestaDTE", con) { CommandType = CommandType.StoredProcedure };
                for (int i = 0; i < nombres.Length; i++)
                    cmd.Parameters.AddWithValue(nombres[i], valores[i] == null || valores[i].ToString() == "" ? DBNull.Value : valores[i]);
                // The procedure's first result column is returned as text; it is the response
                // code.
                return cmd.ExecuteScalar().ToString();
            }
            catch (SqlException ex)
            {
                throw new Exception("Error al guardar la respuesta DTE\n" + S_ConexionBD.Texto(ex), ex);
            }
            finally
            {
                // The connection is closed on every exit, including one the caller passed in.
                con.Close();
            }
        }
    }
}
