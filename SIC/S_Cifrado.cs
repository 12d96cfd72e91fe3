using System;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace SIC
{
    /// <summary>
    /// Descifra los valores que la base de datos guarda cifrados (Base64 de IV + AES-256-CBC) con la
    /// clave del programa, la misma en todos los equipos que comparten la base de datos.
    /// </summary>
    public class S_Cifrado
    {
        private static readonly byte[] clave = SHA256.Create().ComputeHash(Encoding.UTF8.GetBytes("SIC Sistema de Compras"));

        public string Desencriptar(string texto)
        {
            byte[] datos = Convert.FromBase64String(texto);
            using (Aes aes = Aes.Create())
            {
                aes.Key = clave;
                aes.IV = datos.Take(16).ToArray();
                return Encoding.UTF8.GetString(aes.CreateDecryptor().TransformFinalBlock(datos, 16, datos.Length - 16));
            }
        }
    }
}
