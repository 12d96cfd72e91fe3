namespace SIC.Tests
{
    /// <summary>
    /// Logs in once as the sample user through the program's own login path
    /// (stubs/start-db.sh starts the database with that user).
    /// </summary>
    public static class Sesion
    {
        public const string Servidor = "127.0.0.1", Usuario = "admin", Contrasena = "admin123";
        public static void Iniciar()
        {
            if (S_ConexionBD.getConexion() != null) return;
            Obj_Conectar con = new Obj_Conectar();
            con.Servidor = Servidor;
            con.Nombre_Usuario = Usuario;
            con.Contrasena = Contrasena;
            new BD_Conectar().Conectar(con);
        }
    }
}
