/*
 * Sets the connection string from the given data, then, if a connection is obtained, records the
 * user, keeps the data in SICHelper and loads the parametros table.
 */
using System.Linq;
using Util;

namespace SIC
{
    public class BD_Conectar
    {
        public void Conectar(Obj_Conectar con)
        {
            try
            {
                S_ConexionBD.setConnectionStringBuilder(con);
                if (S_ConexionBD.getConexion() != null)
                {
                    S_NivelAcceso.setUsuario(con.Nombre_Usuario);
                    SICHelper.DatosConexion = con;
                    Obj_Parametros.setParametros(new S_ConsultasGenericas().Consultas_2_Dimensiones_DT(S_ConexionBD.getConexion(), "select * from parametros"));
                }
            }
            catch
            {
                // Any failure disconnects before raising a generic S_ComprasExcepcion.
                S_ConexionBD.Desconectar(); throw new S_ComprasExcepcion();
            }

        }
    }
}
