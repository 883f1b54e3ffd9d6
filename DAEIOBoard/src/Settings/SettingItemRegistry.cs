using System;
using System.Security.Cryptography;
using System.Text;
using Microsoft.Win32;

namespace CydeDor
{
    /// <summary>
    /// A setting kept as a value of a registry key under HKEY_CURRENT_USER; an encrypted setting
    /// is kept encrypted for the user and machine.
    /// </summary>
    [Serializable]
    public class SettingItemRegistry : SettingItem, ISettingItemRegistry
    {
        public SettingItemRegistry(SettingTypes settingType, SettingValueTypes settingValueType, string description, string keyPath, string valueName)
            : base(settingType, settingValueType, description, true)
        {
            KeyPath = keyPath;
            ValueName = valueName;
        }

        /// <summary>The key's path under HKEY_CURRENT_USER.</summary>
        public string KeyPath { get; private set; }

        public string ValueName { get; private set; }

        /// <summary>The value is read again on each use, since another program may change it.</summary>
        public bool ReadEachTime { get; set; }

        /// <summary>Reads the user value from the registry; a missing value leaves none.</summary>
        public void Load()
        {
            string value = null;
            try
            {
                using (RegistryKey key = Registry.CurrentUser.OpenSubKey(KeyPath))
                {
                    object stored = key != null ? key.GetValue(ValueName) : null;
                    if (stored != null)
                        value = Encrypted ? SettingCipher.Decrypt(Convert.ToString(stored)) : Convert.ToString(stored);
                }
            }
            catch (Exception)
            {
                // An unreadable key or value counts as no value.
            }
            SetStoredUserValue(value);
        }

        /// <summary>Writes the user value (none deletes it); with onlyIfChanged only when it changed since read.</summary>
        public void Save(bool onlyIfChanged)
        {
            if (onlyIfChanged && !UserValueChanged)
                return;
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(KeyPath))
            {
                if (UserSettingValue == null)
                    key.DeleteValue(ValueName, false);
                else if (ValueName == "LoadBehavior")
                    key.SetValue(ValueName, Convert.ToInt32(UserSettingValue), RegistryValueKind.DWord);
                else
                    key.SetValue(ValueName, Encrypted ? SettingCipher.Encrypt(UserSettingValue) : UserSettingValue);
            }
            UserValueChanged = false;
        }
    }

    /// <summary>
    /// Encrypts setting values for the current user and machine (AES with a key derived from both),
    /// so a copied registry or database value does not show the password.
    /// </summary>
    internal static class SettingCipher
    {
        private static readonly byte[] salt = Encoding.UTF8.GetBytes("CydeDor.Settings");

        private static byte[] Key()
        {
            using (Rfc2898DeriveBytes derive = new Rfc2898DeriveBytes(Environment.UserName + "@" + Environment.MachineName, salt, 1000))
                return derive.GetBytes(32);
        }

        public static string Encrypt(string text)
        {
            if (text == null)
                return null;
            using (RijndaelManaged aes = new RijndaelManaged())
            {
                aes.Key = Key();
                aes.GenerateIV();
                byte[] plain = Encoding.UTF8.GetBytes(text);
                byte[] cipher;
                using (ICryptoTransform encryptor = aes.CreateEncryptor())
                    cipher = encryptor.TransformFinalBlock(plain, 0, plain.Length);
                byte[] result = new byte[aes.IV.Length + cipher.Length];
                Buffer.BlockCopy(aes.IV, 0, result, 0, aes.IV.Length);
                Buffer.BlockCopy(cipher, 0, result, aes.IV.Length, cipher.Length);
                return Convert.ToBase64String(result);
            }
        }

        /// <summary>The plain text; null when the value was not encrypted here.</summary>
        public static string Decrypt(string text)
        {
            if (string.IsNullOrEmpty(text))
                return text;
            try
            {
                byte[] data = Convert.FromBase64String(text);
                using (RijndaelManaged aes = new RijndaelManaged())
                {
                    aes.Key = Key();
                    byte[] iv = new byte[16];
                    Buffer.BlockCopy(data, 0, iv, 0, 16);
                    aes.IV = iv;
                    using (ICryptoTransform decryptor = aes.CreateDecryptor())
                        return Encoding.UTF8.GetString(decryptor.TransformFinalBlock(data, 16, data.Length - 16));
                }
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}
