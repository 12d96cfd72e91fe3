using System;
using System.Security.Cryptography.X509Certificates;

namespace dte
{
    /// <summary>Valores comunes de la librería DTE y el token de autenticación del SII.</summary>
    public static class Helper
    {
        public static string Separador { get; set; } = System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;
        public static Tipos.AmbienteSii AmbienteSii { get; set; } = Tipos.AmbienteSii.Certificacion;

        /// <summary>Pide una semilla al SII, la firma con el certificado y la canjea por un token.</summary>
        public static string GetToken(X509Certificate2 certificado)
        {
            throw new NotImplementedException();
        }
    }
}
