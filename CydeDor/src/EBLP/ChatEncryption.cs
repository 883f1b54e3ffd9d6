using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace EBLP
{
    /// <summary>
    /// Encrypts chat messages with AES-256 (CBC, PKCS7) under the chat key that every client and
    /// the chat server share. The text is a fresh IV followed by the cipher text, in Base64, so it
    /// can stand inside a chat message or an XML element.
    /// </summary>
    public class ChatEncryption
    {
        private const string ChatPassphrase = "EIOBoard chat key 1";
        private static readonly byte[] ChatSalt = Encoding.ASCII.GetBytes("EBLP.ChatEncryption");
        private static readonly Lazy<byte[]> key = new Lazy<byte[]>(() =>
        {
            using (Rfc2898DeriveBytes derive = new Rfc2898DeriveBytes(ChatPassphrase, ChatSalt, 10000))
                return derive.GetBytes(32);
        });

        /// <param name="unicode">True: the text is taken as UTF-16 (Unicode) bytes; false: UTF-8.
        /// The other end must decrypt with the same choice.</param>
        public string EncryptStr(string text, bool unicode)
        {
            using (Aes aes = Create())
            {
                aes.GenerateIV();
                byte[] plain = GetEncoding(unicode).GetBytes(text ?? string.Empty);
                using (MemoryStream output = new MemoryStream())
                {
                    output.Write(aes.IV, 0, aes.IV.Length);
                    using (CryptoStream crypto = new CryptoStream(output, aes.CreateEncryptor(), CryptoStreamMode.Write))
                        crypto.Write(plain, 0, plain.Length);
                    return Convert.ToBase64String(output.ToArray());
                }
            }
        }

        /// <summary>
        /// Reverses EncryptStr; throws (FormatException, CryptographicException) on text that was not
        /// encrypted with the chat key.
        /// </summary>
        public string DecryptStr(string text, bool unicode)
        {
            byte[] data = Convert.FromBase64String(text);
            using (Aes aes = Create())
            {
                int ivLength = aes.BlockSize / 8;
                if (data.Length < 2 * ivLength)
                    throw new CryptographicException("The text is too short to be an encrypted chat message.");
                byte[] iv = new byte[ivLength];
                Array.Copy(data, iv, ivLength);
                aes.IV = iv;
                using (ICryptoTransform decryptor = aes.CreateDecryptor())
                {
                    byte[] plain = decryptor.TransformFinalBlock(data, ivLength, data.Length - ivLength);
                    return GetEncoding(unicode).GetString(plain);
                }
            }
        }

        private static Aes Create()
        {
            Aes aes = Aes.Create();
            aes.Mode = CipherMode.CBC;
            aes.Padding = PaddingMode.PKCS7;
            aes.Key = key.Value;
            return aes;
        }

        private static Encoding GetEncoding(bool unicode)
        {
            return unicode ? Encoding.Unicode : Encoding.UTF8;
        }
    }
}
