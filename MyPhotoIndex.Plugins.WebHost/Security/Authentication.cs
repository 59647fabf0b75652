/*
 * Issues and checks the "mpiAuth" login cookie. When the credentials match the plugin settings,
 * Authenticate serializes an AuthCookieValue to XML, encrypts it with Triple DES under a fresh IV,
 * and appends an HMAC-SHA256 over the IV and ciphertext. The result is Base64-encoded into the
 * cookie. IsAuthenticated reverses this: it verifies the MAC before decrypting, deserializes with
 * DTDs prohibited, then compares the user name with the configured one. Both keys are derived from
 * one random secret created when the class initializes, so cookies issued before a process restart
 * no longer verify.
 */
using System;
using System.Text;
using System.Net;
using System.IO;
using System.Xml.Serialization;
using System.Xml;
using System.Security.Cryptography;

namespace MyPhotoIndex.Plugins.WebHost.Security
{
    public class Authentication
    {
        #region Public static methods

        public static bool IsAuthenticated(HttpListenerRequest request)
        {
            //check cookies
            Cookie c = request.Cookies[AUTHENTICATION_COOKIE_NAME];

            // A missing or empty cookie is rejected without any crypto work.
            if (c == null || string.IsNullOrEmpty(c.Value))
            {
                return false;
            }

            //check value
            AuthCookieValue authCookie = null;

            // Decript throws on bad Base64, on a too-short buffer or on a MAC mismatch. Nothing
            // here catches it, so the exception reaches the caller.
            byte[] cookieBuff = Decript(c.Value, m_privetKey);

            using (MemoryStream stream = new MemoryStream(cookieBuff))
            {
                XmlReaderSettings settings = new XmlReaderSettings();
                // With DTDs prohibited and no resolver, the reader resolves no external references
                // from cookie content.
                settings.DtdProcessing = DtdProcessing.Prohibit;
                settings.XmlResolver = null;

                using (XmlReader reader = XmlReader.Create(stream, settings))
                {
                    XmlSerializer formatter = new XmlSerializer(typeof(AuthCookieValue));

                    authCookie = formatter.Deserialize(reader) as AuthCookieValue;
                }
            }

            // The user name is matched without regard to case, the same way Authenticate compares
            // it.
            if (authCookie != null && !string.IsNullOrEmpty(authCookie.UserName) && string.Compare(authCookie.UserName, WebHostPluginSettings.Default.UserName, true) == 0)
            {
                return true;
            }

            return false;
        }

        public static bool Authenticate(HttpListenerResponse response, string userName, string password)
        {
            string authCookieString = string.Empty;

            string userNameRequired = WebHostPluginSettings.Default.UserName;
            string passwordRequired = WebHostPluginSettings.Default.Password;

            // The user name ignores case (true), while the password must match exactly (false).
            if (string.Compare(userName, userNameRequired, true) == 0 &&
                string.Compare(password, passwordRequired, false) == 0)
            {
                AuthCookieValue authCookie = new AuthCookieValue();
                authCookie.UserName = userName;

                //cookie
                XmlSerializer serializer = new XmlSerializer(typeof(AuthCookieValue));

                using (MemoryStream stream = new MemoryStream())
                {
                    serializer.Serialize(stream, authCookie);
                    stream.Position = 0;
                    authCookieString = Encript(stream.ToArray(), m_privetKey);
                }
            }

            // The cookie is added even when the login fails. Its empty value then replaces an
            // earlier cookie, and IsAuthenticated rejects an empty value.
            response.Cookies.Add(new Cookie(AUTHENTICATION_COOKIE_NAME, authCookieString));

            // Returns true exactly when a cookie value was built, that is, when the credentials
            // matched.
            return !string.IsNullOrEmpty(authCookieString);
        }

        private static byte[] Decript(string value, string key)
        {
            byte[] keyBytes = ComputeKey(key);
            byte[] macKey = ComputeMacKey(key);
            TripleDESCryptoServiceProvider provider = new TripleDESCryptoServiceProvider();
            byte[] data = Convert.FromBase64String(value);
            // Triple DES has a 64-bit block, so the IV is 8 bytes. With the 32-byte HMAC, the
            // minimum accepted length is 8 + 8 + 32 = 48 bytes: the IV, one cipher block and the
            // MAC.
            int ivLength = provider.BlockSize / 8;

            byte[] mac;
            using (HMACSHA256 hmac = new HMACSHA256(macKey))
            {
                int macLength = hmac.HashSize / 8;
                if (data.Length < ivLength + ivLength + macLength)
                {
                    throw new CryptographicException();
                }

                // The MAC covers every byte except the trailing 32, which is the IV plus the
                // ciphertext that Encript signed.
                mac = hmac.ComputeHash(data, 0, data.Length - macLength);
            }

            // The check runs before decryption, so data that was altered never reaches the
            // decryptor.
            if (!MacEquals(mac, data, data.Length - mac.Length))
            {
                throw new CryptographicException();
            }

            byte[] iv = new byte[ivLength];
            Buffer.BlockCopy(data, 0, iv, 0, ivLength);

            using (ICryptoTransform cryptoTransform = provider.CreateDecryptor(keyBytes, iv))
            {
                // The ciphertext lies between the IV and the MAC. For example, a 64-byte buffer
                // holds 8 IV bytes, 24 ciphertext bytes and 32 MAC bytes.
                return cryptoTransform.TransformFinalBlock(data, ivLength, data.Length - ivLength - mac.Length);
            }
        }

        private static string Encript(byte[] value, string key)
        {
            byte[] keyBytes = ComputeKey(key);
            byte[] macKey = ComputeMacKey(key);
            TripleDESCryptoServiceProvider provider = new TripleDESCryptoServiceProvider();
            provider.GenerateIV();
            byte[] iv = provider.IV;
            using (ICryptoTransform cryptoTransform = provider.CreateEncryptor(keyBytes, iv))
            {
                byte[] encrypted = cryptoTransform.TransformFinalBlock(value, 0, value.Length);

                // The layout is IV | ciphertext | MAC, the order Decript expects when it slices
                // the buffer.
                byte[] payload = new byte[iv.Length + encrypted.Length];
                Buffer.BlockCopy(iv, 0, payload, 0, iv.Length);
                Buffer.BlockCopy(encrypted, 0, payload, iv.Length, encrypted.Length);

                byte[] mac;
                using (HMACSHA256 hmac = new HMACSHA256(macKey))
                {
                    mac = hmac.ComputeHash(payload);
                }

                byte[] result = new byte[payload.Length + mac.Length];
                Buffer.BlockCopy(payload, 0, result, 0, payload.Length);
                Buffer.BlockCopy(mac, 0, result, payload.Length, mac.Length);

                return Convert.ToBase64String(result);
            }
        }

        /// <summary>
        /// Each byte's XOR is ORed into diff, so the loop always runs over the full MAC whichever
        /// byte differs. The caller's length check guarantees that data has expected.Length bytes
        /// after offset.
        /// </summary>
        private static bool MacEquals(byte[] expected, byte[] data, int offset)
        {
            int diff = 0;
            for (int i = 0; i < expected.Length; i++)
            {
                diff |= expected[i] ^ data[offset + i];
            }
            return diff == 0;
        }

        private static byte[] ComputeMacKey(string key)
        {
            SHA512Managed sha512 = new SHA512Managed();
            byte[] hash = sha512.ComputeHash(Encoding.ASCII.GetBytes(key));
            byte[] macKey = new byte[32];
            // The MAC key takes hash bytes 32–63, while ComputeKey takes bytes 0–23, so the two
            // keys share no bytes of the SHA-512 output.
            Buffer.BlockCopy(hash, 32, macKey, 0, 32);
            return macKey;
        }

        /// <summary>
        /// Produces 32 random bytes as 44 Base64 characters. ComputeKey and ComputeMacKey hash this
        /// string with ASCII encoding, which covers every Base64 character.
        /// </summary>
        private static string CreateKey()
        {
            byte[] bytes = new byte[32];
            using (RNGCryptoServiceProvider rng = new RNGCryptoServiceProvider())
            {
                rng.GetBytes(bytes);
            }
            return Convert.ToBase64String(bytes);
        }

        private static byte[] ComputeKey(string key)
        {
            SHA512Managed sha512 = new SHA512Managed();
            byte[] bytes = Encoding.ASCII.GetBytes(key);
            byte[] hash = sha512.ComputeHash(bytes);
            // 24 bytes gives a 192-bit, three-key Triple DES key.
            byte[] keyBytes = new byte[24];
            for (int i = 0; i < 24; i++)
            {
                keyBytes[i] = hash[i];
            }
            return keyBytes;
        }

        #endregion

        #region Private data

        private static readonly string AUTHENTICATION_COOKIE_NAME = "mpiAuth";
        /// <summary>
        /// Initialized once per process when the class is first used, and never persisted.
        /// </summary>
        private static string m_privetKey = CreateKey();
        #endregion
    }
}
