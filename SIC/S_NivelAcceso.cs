/*
 * Loads the logged-in user's row and permission list into static state, and keeps the one-row
 * system parameters in static properties, so later code reads them without querying again.
 */
using System.Data;
using System.Data.SqlClient;

namespace SIC
{
    /// <summary>
    /// Usuario que inicio sesion, leido desde la tabla usuario.
    /// </summary>
    public static class S_NivelAcceso
    {
        public static Obj_Usuario Usuario { get; set; }

        public static void setUsuario(string nombreUsuario)
        {
            SqlCommand cmd = new SqlCommand("select nombre_usuario, nombre_completo, email, telefono from usuario where nombre_usuario=@nombre_usuario", S_ConexionBD.getConexion());
            cmd.Parameters.AddWithValue("@nombre_usuario", nombreUsuario.Replace("''", "'"));
            DataTable dt = new S_ConsultasGenericas().GetTabla(cmd);
            // The same command and its @nombre_usuario parameter are reused with only the text
            // changed; the column aliases become the column names that readers of PermisosUsuario
            // see.
            cmd.CommandText = "select p.cod_permiso as [Código Permiso], p.descripcion as Permiso from permiso_usuario u join permiso p on p.cod_permiso=u.cod_permiso where u.nombre_usuario=@nombre_usuario";
            SICHelper.PermisosUsuario = new S_ConsultasGenericas().GetTabla(cmd);
            // Usuario is replaced before the row check, so an unknown name leaves a non-null user
            // with all fields null, after the permission query has already run.
            Usuario = new Obj_Usuario();
            if (dt.Rows.Count == 0) return;
            // Fields keep the raw column values, so a NULL column is stored as DBNull.
            Usuario.NombreUsuario = dt.Rows[0]["nombre_usuario"];
            Usuario.NombreCompleto = dt.Rows[0]["nombre_completo"];
            Usuario.Email = dt.Rows[0]["email"];
            Usuario.Telefono = dt.Rows[0]["telefono"];
        }
    }

    public class Obj_Usuario
    {
        public object NombreUsuario { get; set; }
        public object NombreCompleto { get; set; }
        public object Email { get; set; }
        public object Telefono { get; set; }
    }

    /// <summary>
    /// Parametros del sistema (tabla parametros, una fila), cargados al iniciar sesion.
    /// </summary>
    public static class Obj_Parametros
    {
        public static string EmailJefeCompras { get; set; }

        public static void setParametros(DataTable parametros)
        {
            // With zero rows, EmailJefeCompras keeps whatever value it had before.
            if (parametros.Rows.Count > 0)
                EmailJefeCompras = parametros.Rows[0]["email_jefe_compras"].ToString();
        }
    }

    public class S_BusquedaEnum
    {
        public enum Tipo { Orden_Compra, Despacho }
    }
}
