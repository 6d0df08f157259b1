using System;
using System.Security.Cryptography;
using System.Text;

namespace torvivex.UtilityClasses
{
    /// <summary>
    /// Symmetric cipher of the client protocol: the client token, the configuration the server
    /// sends back and the web session ids are AES-CBC with the key and IV both sides share, carried
    /// as Base64 text.
    /// </summary>
    public class Encryption
    {
        static readonly byte[] Key = SHA256.HashData(Encoding.UTF8.GetBytes("torvivex|client|key"));
        static readonly byte[] IV = MD5.HashData(Encoding.UTF8.GetBytes("torvivex|client|iv"));

        public string Encrypt(string PlainText)
        {
            using (Aes ObjAes = Aes.Create())
            {
                ObjAes.Key = Key;
                return Convert.ToBase64String(ObjAes.EncryptCbc(Encoding.UTF8.GetBytes(PlainText), IV));
            }
        }

        public string Decrypt(string CipherText)
        {
            using (Aes ObjAes = Aes.Create())
            {
                ObjAes.Key = Key;
                return Encoding.UTF8.GetString(ObjAes.DecryptCbc(Convert.FromBase64String(CipherText), IV));
            }
        }
    }
}
