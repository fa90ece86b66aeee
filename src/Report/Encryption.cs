using System;
using System.Text;
using System.Security.Cryptography;

namespace LormeDor.Plugin.Back.Report
{
    public class Encryption
    {
        /// <summary>
        /// Returns null when either the login or the password is null or empty, so callers must
        /// handle a null result.
        /// </summary>
        public static string Encrypt(string Login, string Password) // шифрует пароль
        {

            if (string.IsNullOrEmpty(Password))
            {
                return null;
            }
            if (string.IsNullOrEmpty(Login))
            {
                return null;
            }
            // The password is protected for the current Windows user, and the entropy mixes the
            // login, machine name and user name, so decryption succeeds only with the same login,
            // on the same machine, under the same user.
            byte[] entropy = GetEntropy("LormeDor" + Login + Environment.MachineName + Environment.UserName);
            return Convert.ToBase64String(ProtectedData.Protect(Encoding.UTF8.GetBytes(Password), entropy, DataProtectionScope.CurrentUser));
        }

        /// <summary>
        /// Returns null for empty input, invalid Base64 or a failed unprotect, so a wrong login
        /// cannot be told apart from corrupt data.
        /// </summary>
        public static string Decrypt(string Login, string Password)  // дешифрует пароль
        {
            byte[] decrypted = null;
            if (string.IsNullOrEmpty(Password))
            {
                return null;
            }
            if (string.IsNullOrEmpty(Login))
            {
                return null;
            }

            byte[] base64decoded = null;
            try
            {
                base64decoded = Convert.FromBase64String(Password);
            }
            catch (Exception)
            {
                return null;
            }
            byte[] entropy = GetEntropy("LormeDor" + Login + Environment.MachineName + Environment.UserName);
            try
            {
                decrypted = ProtectedData.Unprotect(base64decoded, entropy, DataProtectionScope.CurrentUser);
            }
            catch (Exception)
            {
                return null;
            }
            return Encoding.UTF8.GetString(decrypted);
        }

        private static byte[] GetEntropy(string EntropyString)
        {

            return MD5.Create().ComputeHash(Encoding.UTF8.GetBytes(EntropyString));
        }
    }
}
