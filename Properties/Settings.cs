using System.Configuration;

namespace SIC.Properties
{
    /// <summary>
    /// Configuracion de la aplicacion (seccion userSettings del archivo de configuracion).
    /// </summary>
    internal sealed class Settings : ApplicationSettingsBase
    {
        private static readonly Settings defaultInstance = (Settings)Synchronized(new Settings());

        public static Settings Default
        {
            get { return defaultInstance; }
        }

        /// <summary>
        /// Con true el servidor se alcanza por Internet, en el puerto 1433.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("False")]
        public bool Internet
        {
            get { return (bool)this["Internet"]; }
            set { this["Internet"] = value; }
        }

        /// <summary>
        /// Servicios de autenticación del SII (semilla y token) en producción y en certificación.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("http://127.0.0.1:8089/DTEWS/")]
        public string ServidorSiiProduccion
        {
            get { return (string)this["ServidorSiiProduccion"]; }
            set { this["ServidorSiiProduccion"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("http://127.0.0.1:8089/DTEWS/")]
        public string ServidorSiiCertificacion
        {
            get { return (string)this["ServidorSiiCertificacion"]; }
            set { this["ServidorSiiCertificacion"] = value; }
        }

        [ApplicationScopedSetting, DefaultSettingValue("127.0.0.1")]
        public string EmailServidor { get { return (string)this["EmailServidor"]; } }

        [ApplicationScopedSetting, DefaultSettingValue("143")]
        public int EmailPuertoImap { get { return (int)this["EmailPuertoImap"]; } }

        [ApplicationScopedSetting, DefaultSettingValue("587")]
        public int EmailPuertoSmtp { get { return (int)this["EmailPuertoSmtp"]; } }

        /// <summary>
        /// Servicio de inicio de sesion OAuth 2 que entrega los tokens de las cuentas de correo.
        /// </summary>
        [ApplicationScopedSetting, DefaultSettingValue("http://127.0.0.1:8180/token")]
        public string EmailUrlToken { get { return (string)this["EmailUrlToken"]; } }

        /// <summary>
        /// Casilla de facturacion, donde los proveedores envian sus documentos electronicos.
        /// </summary>
        [ApplicationScopedSetting, DefaultSettingValue("facturacion@empresa.example")]
        public string EmailFacturacion { get { return (string)this["EmailFacturacion"]; } }

        [ApplicationScopedSetting, DefaultSettingValue("sic-facturacion")]
        public string EmailFacturacionClientId { get { return (string)this["EmailFacturacionClientId"]; } }

        [ApplicationScopedSetting, DefaultSettingValue("facturacion-secreto")]
        public string EmailFacturacionClientSecret { get { return (string)this["EmailFacturacionClientSecret"]; } }

        /// <summary>
        /// Casilla con que el sistema envia sus avisos.
        /// </summary>
        [ApplicationScopedSetting, DefaultSettingValue("sistema@empresa.example")]
        public string EmailSistema { get { return (string)this["EmailSistema"]; } }

        [ApplicationScopedSetting, DefaultSettingValue("sic-sistema")]
        public string EmailSistemaClientId { get { return (string)this["EmailSistemaClientId"]; } }

        [ApplicationScopedSetting, DefaultSettingValue("sistema-secreto")]
        public string EmailSistemaClientSecret { get { return (string)this["EmailSistemaClientSecret"]; } }
    }
}
