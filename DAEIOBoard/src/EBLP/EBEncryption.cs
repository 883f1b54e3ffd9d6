/*
 * Turns a license object into Base64 text and back. Encrypt serializes the license to XML,
 * encrypts it under a fresh IV, appends an HMAC of the IV and cipher text, and encodes the result.
 * Decrypt reverses these steps and checks the HMAC before any decryption or parsing. Both methods
 * use the two static keys that EnsureKeys derives once from the built-in passphrase and salt, and
 * each calls it before using them. The layout is the IV (16 bytes), then the cipher text, then the
 * 32-byte MAC.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Xml.Serialization;

namespace EBLP
{
    /// <summary>
    /// Encrypts a license for storage and decrypts it again: the license as XML, encrypted with
    /// AES-256 (CBC, a random IV written before the cipher text) under the product's key, and
    /// sealed with an HMAC-SHA256 so that an altered license is refused. The result is Base64 text.
    /// </summary>
    public class EBEncryption
    {
        private const string Passphrase = "EBLP.EBApplicationSecurity license key v1";
        private static readonly byte[] Salt = Encoding.UTF8.GetBytes("EBLP-license-salt");

        /// <summary>
        /// Null until EnsureKeys runs; after that each holds 32 bytes.
        /// </summary>
        private static byte[] cipherKey;
        private static byte[] macKey;

        private static void EnsureKeys()
        {
            if (cipherKey != null)
                return;
            // PBKDF2 with 10000 iterations. The first 32 bytes become the AES key and the next 32
            // become the HMAC key, so the two keys differ.
            using (Rfc2898DeriveBytes derive = new Rfc2898DeriveBytes(Passphrase, Salt, 10000))
            {
                byte[] cipherPart = derive.GetBytes(32);
                macKey = derive.GetBytes(32);
                // cipherKey is assigned last because it is the value EnsureKeys tests, so the keys
                // count as ready only once the MAC key is also set.
                cipherKey = cipherPart;
            }
        }

        /// <summary>
        /// The license as encrypted text.
        /// </summary>
        public string Encrypt(EBApplicationSecurity security)
        {
            if (security == null)
                throw new ArgumentNullException("security");
            EnsureKeys();

            byte[] plain;
            using (MemoryStream ms = new MemoryStream())
            {
                new XmlSerializer(typeof(EBApplicationSecurity)).Serialize(ms, security);
                plain = ms.ToArray();
            }

            using (Aes aes = Aes.Create())
            {
                aes.Key = cipherKey;
                aes.GenerateIV();
                using (MemoryStream ms = new MemoryStream())
                {
                    // The IV goes first so that Decrypt can read it back from the first 16 bytes.
                    ms.Write(aes.IV, 0, aes.IV.Length);
                    using (ICryptoTransform encryptor = aes.CreateEncryptor())
                    {
                        byte[] cipher = encryptor.TransformFinalBlock(plain, 0, plain.Length);
                        ms.Write(cipher, 0, cipher.Length);
                    }
                    byte[] body = ms.ToArray();
                    byte[] mac;
                    using (HMACSHA256 hmac = new HMACSHA256(macKey))
                        mac = hmac.ComputeHash(body);
                    byte[] all = new byte[body.Length + mac.Length];
                    Buffer.BlockCopy(body, 0, all, 0, body.Length);
                    Buffer.BlockCopy(mac, 0, all, body.Length, mac.Length);
                    return Convert.ToBase64String(all);
                }
            }
        }

        /// <summary>
        /// The license the text holds; a CryptographicException when it was not made by Encrypt or
        /// was altered.
        /// </summary>
        public EBApplicationSecurity Decrypt(string license)
        {
            if (string.IsNullOrEmpty(license))
                throw new CryptographicException("There is no license.");
            EnsureKeys();

            byte[] all;
            try
            {
                all = Convert.FromBase64String(license);
            }
            catch (FormatException ex)
            {
                throw new CryptographicException("The license is not valid.", ex);
            }
            // 64 bytes is the least Encrypt can produce: the IV, one padded AES block and the MAC.
            if (all.Length < 16 + 16 + 32)
                throw new CryptographicException("The license is not valid.");

            byte[] body = new byte[all.Length - 32];
            Buffer.BlockCopy(all, 0, body, 0, body.Length);
            byte[] mac;
            using (HMACSHA256 hmac = new HMACSHA256(macKey))
                mac = hmac.ComputeHash(body);
            int diff = 0;
            // Compares every byte without stopping at the first difference; any mismatch leaves
            // diff non-zero.
            for (int i = 0; i < 32; i++)
                diff |= mac[i] ^ all[body.Length + i];
            if (diff != 0)
                throw new CryptographicException("The license is not valid.");

            using (Aes aes = Aes.Create())
            {
                aes.Key = cipherKey;
                byte[] iv = new byte[16];
                Buffer.BlockCopy(body, 0, iv, 0, 16);
                aes.IV = iv;
                using (ICryptoTransform decryptor = aes.CreateDecryptor())
                {
                    byte[] plain = decryptor.TransformFinalBlock(body, 16, body.Length - 16);
                    using (MemoryStream ms = new MemoryStream(plain))
                        return (EBApplicationSecurity)new XmlSerializer(typeof(EBApplicationSecurity)).Deserialize(ms);
                }
            }
        }
    }
}
