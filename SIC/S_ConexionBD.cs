using System;
using System.Data.SqlClient;

namespace SIC
{
    /// <summary>
    /// Entrega las conexiones a la base de datos del usuario que inicio sesion. Cada llamada crea
    /// una conexion nueva, que quien la pide abre y cierra.
    /// </summary>
    public static class S_ConexionBD
    {
        private const string BaseDatos = "SIC";
        private static string cadena;

        public static Obj_Conectar DatosConexion { get; set; }

        /// <summary>
        /// Arma la cadena de conexion con los datos del usuario y la prueba. Los valores ya vienen
        /// con las comillas duplicadas, por eso van entre comillas simples.
        /// </summary>
        public static void setConnectionStringBuilder(Obj_Conectar con)
        {
            string prueba = "Data Source='" + con.Servidor + "';Initial Catalog=" + BaseDatos +
                ";User ID='" + con.Nombre_Usuario + "';Password='" + con.Contrasena + "'";
            try
            {
                using (SqlConnection conexion = new SqlConnection(prueba))
                    conexion.Open();
            }
            catch (SqlException ex)
            {
                throw new S_ComprasExcepcion("E", "No se pudo conectar con la base de datos\n" + Texto(ex));
            }
            cadena = prueba;
            DatosConexion = con;
        }

        public static SqlConnection getConexion()
        {
            return cadena == null ? null : new SqlConnection(cadena);
        }

        /// <summary>
        /// Conexion de un grupo aparte, para los procesos que corren en otro hilo.
        /// </summary>
        public static SqlConnection getConexion2()
        {
            return cadena == null ? null : new SqlConnection(cadena + ";Application Name=SIC2");
        }

        /// <summary>
        /// Texto del error tal como lo envió la base de datos (Mono repite el mensaje en
        /// SqlException.Message).
        /// </summary>
        internal static string Texto(Exception ex)
        {
            SqlException sql = ex as SqlException;
            return sql != null && sql.Errors.Count > 0 ? sql.Errors[0].Message : ex.Message;
        }

        public static void Desconectar()
        {
            cadena = null;
            DatosConexion = null;
            SqlConnection.ClearAllPools();
        }
    }
}
