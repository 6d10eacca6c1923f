/*
 * Saves objects in PlayerPrefs as AES-CBC encrypted JSON and loads them back. The key is the
 * 32-byte SHA-256 hash of a constant string, so AES-256 is used. The stored text is the base64 IV,
 * a colon and the base64 ciphertext.
 */
using System;
using System.Security.Cryptography;
using System.Text;
using UnityEngine;

namespace HyperCasual
{
    public static class IOUtility
    {
        /// <summary>
        /// オブジェクトを JSON にして AES で暗号化し、PlayerPrefs に保存します
        /// </summary>
        public static class PlayerPrefs
        {
            private static readonly byte[] Key = SHA256.HashData(Encoding.UTF8.GetBytes("HyperCasual.IOUtility.PlayerPrefs"));

            public static void SaveEncryptedObject(string key, object obj)
            {
                using (var aes = Aes.Create())
                {
                    aes.Key = Key;
                    var plain = Encoding.UTF8.GetBytes(JsonUtility.ToJson(obj));
                    // Aes.Create makes a random IV, so saving the same object twice stores
                    // different text; the IV is kept beside the ciphertext for decryption.
                    var cipher = aes.EncryptCbc(plain, aes.IV);
                    UnityEngine.PlayerPrefs.SetString(key, Convert.ToBase64String(aes.IV) + ":" + Convert.ToBase64String(cipher));
                }
            }

            /// <summary>
            /// Returns null for a key never stored.
            /// </summary>
            public static T LoadEncryptedObject<T>(string key) where T : class
            {
                if (!UnityEngine.PlayerPrefs.HasKey(key))
                {
                    return null;
                }
                // Base64 never contains a colon, so parts[0] is the IV and parts[1] the
                // ciphertext.
                var parts = UnityEngine.PlayerPrefs.GetString(key).Split(':');
                using (var aes = Aes.Create())
                {
                    aes.Key = Key;
                    var plain = aes.DecryptCbc(Convert.FromBase64String(parts[1]), Convert.FromBase64String(parts[0]));
                    return JsonUtility.FromJson<T>(Encoding.UTF8.GetString(plain));
                }
            }

            public static void DeleteEncryptedKey(string key)
            {
                UnityEngine.PlayerPrefs.DeleteKey(key);
            }
        }
    }
}
