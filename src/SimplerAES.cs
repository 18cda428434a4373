/*
 * Wraps one Rijndael encryptor and decryptor pair built from the static key and vector arrays.
 * Strings pass through UTF-8 and Base64. The string overloads call the byte overloads, which both
 * go through Transform.
 */
using System;

using System.Text;
using System.IO;
using System.Security.Cryptography;

namespace plusBoxPDAClient
{
    class SimplerAES
    {
        /// <summary>
        /// Static arrays shared by all instances. Each constructor builds its transforms from the
        /// arrays as they are at that moment.
        /// </summary>
        private static byte[] key = new byte[32];
        private static byte[] vector = new byte[16];
        private ICryptoTransform encryptor;
        private ICryptoTransform decryptor;
        private UTF8Encoding encoder;
           
        public SimplerAES()
        {
            // RijndaelManaged uses CBC mode with PKCS7 padding by default. A 32-byte key gives
            // 256-bit keys.
            RijndaelManaged rm = new RijndaelManaged();
            encryptor = rm.CreateEncryptor(key,vector);
            decryptor = rm.CreateDecryptor(key, vector);
            encoder = new UTF8Encoding();
        }

        public string Encrypt(string unencrypted)
        {
            return Convert.ToBase64String(Encrypt(encoder.GetBytes(unencrypted)));
        }

        public string Decrypt(string encrypted)
        {
            byte[] decrypted = Decrypt(Convert.FromBase64String(encrypted));
            return encoder.GetString(decrypted, 0, decrypted.Length);
        }

        public byte[] Encrypt(byte[] buffer)
        {
            return Transform(buffer, encryptor);
        }

        public byte[] Decrypt(byte[] buffer)
        {
            return Transform(buffer, decryptor);
        }

        protected byte[] Transform(byte[] buffer, ICryptoTransform transform)
        {
            MemoryStream stream = new MemoryStream();
            // Disposing the CryptoStream writes the final padded block into the MemoryStream, so
            // ToArray must run only after the using block ends.
            using (CryptoStream cs = new CryptoStream(stream, transform, CryptoStreamMode.Write)) {
                cs.Write(buffer, 0, buffer.Length);
            }
            return stream.ToArray();
        }
    }
}
