using System.Data;
using System.Data.SqlClient;

namespace SIC.Tests
{
    /// <summary>
    /// Logs in once as the sample user through the program's own login path
    /// (stubs/start-db.sh starts the database with that user), and queries the database as that user.
    /// </summary>
    public static class Sesion
    {
        public const string Usuario = "admin", Contrasena = "admin123";
        // El puerto del stand-in de SQL Server, cuando no es el de siempre (stubs/start-db.sh, SIC_TDSPORT).
        public static readonly string Servidor = "127.0.0.1" + (System.Environment.GetEnvironmentVariable("SIC_TDSPORT") is string p ? "," + p : "");
        public static void Iniciar()
        {
            if (S_ConexionBD.getConexion() != null) return;
            Obj_Conectar con = new Obj_Conectar();
            con.Servidor = Servidor;
            con.Nombre_Usuario = Usuario;
            con.Contrasena = Contrasena;
            new BD_Conectar().Conectar(con);
        }

        /// <summary>Runs sql on the session's connection, with valor (if any) as @v.</summary>
        public static DataTable Consulta(string sql, object valor = null)
        {
            SqlCommand cmd = new SqlCommand(sql, S_ConexionBD.getConexion());
            if (valor != null) cmd.Parameters.AddWithValue("@v", valor);
            return new S_ConsultasGenericas().GetTabla(cmd);
        }
    }
}
