using System;
using System.Security.Cryptography;
using System.Text;

namespace SIC
{
    /// <summary>
    /// Descifra los valores guardados cifrados con la proteccion de datos del equipo (en Base64).
    /// </summary>
    public class S_Cifrado
    {
        public string Desencriptar(string texto)
        {
            return Encoding.UTF8.GetString(ProtectedData.Unprotect(Convert.FromBase64String(texto), null, DataProtectionScope.LocalMachine));
        }
    }
}
