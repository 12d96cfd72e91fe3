using System;
using System.ComponentModel;
using System.Data;
using System.Reflection;

namespace SIC
{
    /// <summary>
    /// Datos de la sesion y enumeraciones compartidas por el programa.
    /// </summary>
    public static class SICHelper
    {
        public enum OpcionBD { Insertar, Guardar, Actualizar, Anular }

        public enum TiposEmbalaje { NINGUNO, GRANEL, CAJA, BOLSA, SACO, PAQUETE }

        /// <summary>
        /// Datos de la conexion del usuario; son los mismos que guarda S_ConexionBD.
        /// </summary>
        public static Obj_Conectar DatosConexion
        {
            get { return S_ConexionBD.DatosConexion; }
            set { S_ConexionBD.DatosConexion = value; }
        }

        /// <summary>
        /// Permisos del usuario que inicio sesion ("Código Permiso"), leidos al iniciar sesion.
        /// </summary>
        public static DataTable PermisosUsuario { get; set; }

        /// <summary>
        /// Texto del atributo Description de un valor de enumeracion, o su nombre si no lo tiene.
        /// </summary>
        public static string GetDescription(Enum valor)
        {
            FieldInfo campo = valor.GetType().GetField(valor.ToString());
            DescriptionAttribute[] atributos = campo == null ? new DescriptionAttribute[0]
                : (DescriptionAttribute[])campo.GetCustomAttributes(typeof(DescriptionAttribute), false);
            return atributos.Length > 0 ? atributos[0].Description : valor.ToString();
        }

        public static DataTable getEmpresasCertificados()
        {
            return new S_ConsultasGenericas().Consultas_2_Dimensiones_DT(S_ConexionBD.getConexion(), "select * from dbo.getEmpresasCertificados");
        }
    }
}
