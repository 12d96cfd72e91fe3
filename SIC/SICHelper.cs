using System;
using System.Collections.Generic;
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

        // Tipos de DTE del SII que se reciben: facturas (33 afecta, 34 exenta), notas (56 débito, 61 crédito) y el
        // resto (43 liquidación factura, 46 factura de compra, 52 guía de despacho)
        public static List<string> TipoDT_SubconjuntoFactura() { return new List<string> { "33", "34" }; }
        public static List<string> TipoDT_SubconjuntoNota() { return new List<string> { "56", "61" }; }
        public static List<string> TipoDT_SubconjuntoOtrosDT() { return new List<string> { "43", "46", "52" }; }

        public static Util.Email GetEmailConfigFacturacion()
        {
            Properties.Settings s = Properties.Settings.Default;
            return CuentaEmail(s.EmailFacturacion, s.EmailFacturacionClientId, s.EmailFacturacionClientSecret);
        }

        public static Util.Email GetEmailConfigSistema()
        {
            Properties.Settings s = Properties.Settings.Default;
            return CuentaEmail(s.EmailSistema, s.EmailSistemaClientId, s.EmailSistemaClientSecret);
        }

        private static Util.Email CuentaEmail(string usuario, string clientId, string secreto)
        {
            Properties.Settings s = Properties.Settings.Default;
            return new Util.Email { EmailConfig = new Util.EmailConfig { UsuarioMail = usuario, Servidor = s.EmailServidor, PuertoImap = s.EmailPuertoImap,
                PuertoSmtp = s.EmailPuertoSmtp, UrlToken = s.EmailUrlToken, ClientId = clientId, ClientSecret = secreto } };
        }
    }
}
