// Stand-in for the AESThenHMAC encryption code (outside code, not served as a package): only the
// decryption of a note encrypted with the old method, which Form1 calls. The message, in Base64,
// is the non-secret payload, the salts of the encryption and authentication keys (8 bytes each),
// the IV (16), the AES-256-CBC cipher text and an HMAC-SHA256 tag over all that precedes it; both
// keys are PBKDF2 (10000 rounds) of the password.
using System;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace Encryption
{
    public static class AESThenHMAC
    {
        const int SaltSize = 8, IvSize = 16, TagSize = 32, Iterations = 10000;

        /// <summary>Returns null when the message fails authentication, as with a wrong password.</summary>
        public static string SimpleDecryptWithPassword(string encryptedMessage, string password, int nonSecretPayloadLength)
        {
            byte[] message = Convert.FromBase64String(encryptedMessage);
            byte[] cryptSalt = message.Skip(nonSecretPayloadLength).Take(SaltSize).ToArray();
            byte[] authSalt = message.Skip(nonSecretPayloadLength + SaltSize).Take(SaltSize).ToArray();
            int ivAt = nonSecretPayloadLength + 2 * SaltSize, tagAt = message.Length - TagSize;
            if (tagAt < ivAt + IvSize)
                throw new ArgumentException("The message is too short.", nameof(encryptedMessage));
            using (var hmac = new HMACSHA256(Key(password, authSalt)))
                if (!hmac.ComputeHash(message, 0, tagAt).SequenceEqual(message.Skip(tagAt)))
                    return null;
            using (var aes = Aes.Create())
            {
                aes.Key = Key(password, cryptSalt);
                aes.IV = message.Skip(ivAt).Take(IvSize).ToArray();
                using (var decryptor = aes.CreateDecryptor())
                    return Encoding.UTF8.GetString(decryptor.TransformFinalBlock(message, ivAt + IvSize, tagAt - ivAt - IvSize));
            }
        }

        static byte[] Key(string password, byte[] salt)
        {
            using (var derive = new Rfc2898DeriveBytes(password, salt, Iterations))
                return derive.GetBytes(32);
        }
    }
}
