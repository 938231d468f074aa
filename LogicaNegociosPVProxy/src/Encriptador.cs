using System;
using System.Security.Cryptography;
using System.Text;

namespace LogicaNegociosPV.Proxy
{
    /// <summary>
    /// Encrypts the dispensing payloads for services that ask for it: AES-256 in CBC mode with a zero
    /// IV, the key being the SHA-256 of the shared password (as DispensarProducto.EncryptStringToBytes_Aes
    /// does), the text in base 64. Decrypt reverses Encrypt.
    /// </summary>
    public class Encriptador
    {
        public string Encrypt(string texto, string clave)
        {
            using (Aes aes = CrearAes(clave))
            using (ICryptoTransform cifrador = aes.CreateEncryptor())
            {
                byte[] datos = Encoding.UTF8.GetBytes(texto);
                return Convert.ToBase64String(cifrador.TransformFinalBlock(datos, 0, datos.Length));
            }
        }

        public string Decrypt(string textoCifrado, string clave)
        {
            using (Aes aes = CrearAes(clave))
            using (ICryptoTransform descifrador = aes.CreateDecryptor())
            {
                byte[] datos = Convert.FromBase64String(textoCifrado);
                return Encoding.UTF8.GetString(descifrador.TransformFinalBlock(datos, 0, datos.Length));
            }
        }

        private static Aes CrearAes(string clave)
        {
            Aes aes = Aes.Create();
            aes.Mode = CipherMode.CBC;
            aes.IV = new byte[16];
            using (SHA256 sha256 = SHA256.Create())
                aes.Key = sha256.ComputeHash(Encoding.UTF8.GetBytes(clave));
            return aes;
        }
    }
}
