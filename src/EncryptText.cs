using System;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace Notes_Keeper
{
    /// <summary>
    /// A note's encryption: the password layer (AES-256 with a key drawn from the password, then an
    /// HMAC so that a wrong password is refused) and, around it, the key-less layer of Export.
    /// </summary>
    static class EncryptText
    {
        const int SaltSize = 16, Iterations = 10000;

        public static string Encrypt(string text) => Export.Encrypt(text);

        public static string Decrypt(string text) => Export.Decrypt(text);

        public static string Encrypt(string text, string password)
        {
            byte[] salt = new byte[SaltSize];
            using (var random = RandomNumberGenerator.Create())
                random.GetBytes(salt);
            using (var aes = Aes.Create())
            using (var hmac = new HMACSHA256())
            {
                Keys(password, salt, aes, hmac);
                aes.GenerateIV();
                byte[] plain = Encoding.UTF8.GetBytes(text);
                byte[] body;
                using (var encryptor = aes.CreateEncryptor())
                    body = salt.Concat(aes.IV).Concat(encryptor.TransformFinalBlock(plain, 0, plain.Length)).ToArray();
                return Convert.ToBase64String(body.Concat(hmac.ComputeHash(body)).ToArray());
            }
        }

        /// <summary>Throws a CryptographicException when the password is wrong.</summary>
        public static string Decrypt(string text, string password)
        {
            byte[] data = Convert.FromBase64String(text);
            using (var aes = Aes.Create())
            using (var hmac = new HMACSHA256())
            {
                int tagAt = data.Length - hmac.HashSize / 8, ivSize = aes.BlockSize / 8;
                if (tagAt < SaltSize + ivSize)
                    throw new CryptographicException("The text is not an encrypted note.");
                Keys(password, data.Take(SaltSize).ToArray(), aes, hmac);
                if (!hmac.ComputeHash(data, 0, tagAt).SequenceEqual(data.Skip(tagAt)))
                    throw new CryptographicException("Wrong password.");
                aes.IV = data.Skip(SaltSize).Take(ivSize).ToArray();
                using (var decryptor = aes.CreateDecryptor())
                    return Encoding.UTF8.GetString(decryptor.TransformFinalBlock(data, SaltSize + ivSize, tagAt - SaltSize - ivSize));
            }
        }

        static void Keys(string password, byte[] salt, Aes aes, HMAC hmac)
        {
            using (var derive = new Rfc2898DeriveBytes(password, salt, Iterations, HashAlgorithmName.SHA256))
            {
                aes.Key = derive.GetBytes(32);
                hmac.Key = derive.GetBytes(32);
            }
        }
    }
}
