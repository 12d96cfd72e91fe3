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
    }
}
